/*
 * Reads presets from an XML file in one forward pass and returns them as Preset objects together
 * with their generated contests. Run opens the file with an XmlTextReader that has external
 * resolution turned off and hands it to CreatePresets. On any exception it logs the stack trace,
 * shows an alert and returns null. CreatePresets collects child elements into PresetXml objects.
 * It generates contests for ordinary presets first, so that presets marked "*.*.*" can then take
 * every contest the others did not claim.
 */
using de.allalia.ChampionSeries.Modules.Configurator.data;
using static de.allalia.Libraries.IO.Log;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace de.allalia.ChampionSeries.Modules.Configurator.io.XML
{
    public class PresetXmlReader
    {
        public const string FILE_EXTENSION = "fwcfg";

        /// <summary>
        /// Returns null when reading fails, so callers must check the result.
        /// </summary>
        public List<Preset> Run(string filename)
        {
            XmlTextReader reader = null;
            List<Preset> list = null;
            try
            {
                reader = new XmlTextReader(filename);
                // A null resolver stops the reader from fetching external entities or DTDs.
                reader.XmlResolver = null;
                list = CreatePresets(reader);
            }
            catch (Exception ex)
            {
                Err.WriteLine(this, "Fehler beim Verarneiten der Datei " + filename + ": " + ex.StackTrace);
                ModuleContext.Instance.MessageBoxes.ShowAlert("Datei " + filename + " konnte nicht gelesen werden.");
            }
            finally
            {
                // The null-conditional call covers a failure in the reader constructor, where
                // reader is still null.
                reader?.Close();
            }

            return list;
        }

        private List<Preset> CreatePresets(XmlReader reader)
        {
            // IDs count up from 0 in the order the Preset elements appear.
            int id = 0;
            PresetXml preset = null;
            List<PresetXml> presets = new List<PresetXml>();

            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    switch (reader.Name)
                    {
                        // A preset is stored only when the next Preset element starts; the last
                        // one is stored after the loop.
                        case "Preset":
                            // update list
                            if (preset != null) presets.Add(preset);

                            // create a new preset
                            preset = new PresetXml
                            {
                                ID = id++,
                            };
                            break;
                        case "Number":
                            // DecodeName reverses the _xHHHH_ escapes written by
                            // XmlConvert.EncodeName.
                            preset.Number = XmlConvert.DecodeName(reader.ReadString());
                            break;
                        case "Description":
                            preset.Description = XmlConvert.DecodeName(reader.ReadString());
                            break;
                        case "Deadline":
                            // DateTime.Parse reads the text with the current culture's date
                            // format.
                            preset.Deadline = DateTime.Parse(XmlConvert.DecodeName(reader.ReadString()));
                            break;
                        case "IncludeContest":
                            string value = XmlConvert.DecodeName(reader.ReadString());
                            // Each IncludeContest overwrites the flag, so only the last one
                            // decides. "*.*.*" followed by another value leaves the preset as an
                            // ordinary one.
                            preset.IsRemainingPreset = value.Equals("*.*.*");
                            preset.IncludeContests.Add(value);
                            break;
                        case "ExcludeContest":
                            preset.ExcludeContests.Add(XmlConvert.DecodeName(reader.ReadString()));
                            break;
                        case "IncludeClass":
                            preset.IncludeClasses.Add(XmlConvert.DecodeName(reader.ReadString()));
                            break;
                        case "ExcludeClass":
                            preset.ExcludeClasses.Add(XmlConvert.DecodeName(reader.ReadString()));
                            break;
                    }
                }
            }
            // update list
            if (preset != null) presets.Add(preset);

            // generate the preset contests
            List<Contest> preContests = new List<Contest>();
            // Ordinary presets are handled first so that preContests holds all their contests
            // before any leftover contests are assigned.
            foreach (PresetXml p in presets)
            {
                if (p.IsRemainingPreset) continue;
                p.GenerateContests();
                preContests.AddRange(p.Contests);
            }
            
            // remaining presets
            foreach (PresetXml p in presets)
            {
                if (!p.IsRemainingPreset) continue;

                foreach (Contest contest in controls.ContestControl.GetAllContests())
                {
                    // A contest is added when its CON_ID is missing from every ordinary preset.
                    // preContests is not updated here, so several "*.*.*" presets each receive the
                    // same leftover contests.
                    if (!preContests.Select(c => c.CON_ID).Contains(contest.CON_ID)) p.Contests.Add(contest);
                }
            }

            // convert the result
            List<Preset> _presets = new List<Preset>();
            // Each PresetXml is added to the result as a Preset.
            foreach (PresetXml p in presets) _presets.Add(p);

            return _presets;

        }
    }
}
