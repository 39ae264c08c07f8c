/*
 * Reads a Meyton XML result list into StarterList, with one ResultImportStarter per ResultRecord
 * and an XShot for each Shot element under Aimings/AimingData. Each record's StartID is looked up
 * with DB_Starter.GetStart, falling back to a placeholder start when the lookup throws. Each shot
 * takes its tenths value and teiler from RingValue children selected by their Unit, and its
 * coordinates are rescaled. The shot list is then padded to the contest's shot count from
 * DB_Disciplines, and each starter records the contest's series count. The method returns true
 * only when no error text collects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Windows.Forms;
using System.Diagnostics;
using System.Globalization;
using de.allalia.ChampionSeries.Framework.Objects;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.Libraries.MachineCom.data;
using static de.allalia.Libraries.MachineCom.data.MachineConfig;
using de.allalia.ChampionSeries.Framework.Objects.ShootingData;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_8_ResultInput.ElectronicResultImport.ElectronicResultReader
{
    class MeytonXML_ElectronicResultReader : AbstractElectronicResultReader
    {
        internal override bool ReadResults(string[] sFilename)
        {
            StarterList = new List<ResultImportStarter>();
            Errors = "";
            XmlDocument doc = new XmlDocument();
            // A file that cannot be loaded throws out of this method, and no error text is written
            // for it.
            doc.Load(sFilename[0]);
            XmlNamespaceManager ns = new XmlNamespaceManager(doc.NameTable);
            // The root element lies in the Meyton ResultList namespace and is addressed with the
            // rl prefix. ResultRecord and the elements below it are matched without a namespace.
            ns.AddNamespace("rl", "http://meyton.org/2011/Schema/ResultList");


            String stromErrorMessages = "";
            // Process all Shooters
            foreach (XmlNode nodeShooter in doc.SelectNodes("/rl:ResultList/ResultRecord", ns))
            {
                String sStarter = "";
                String[] sResultString = new String[20];
                List<decimal> seriesList = new List<decimal>();
                List<XShot> shots = new List<XShot>();
                Start2 start;
                // A record whose StartID is not an integer is skipped.
                if (Int32.TryParse(nodeShooter.Attributes["StartID"].InnerText, out int filecode))
                {
                    try
                    {
                        start = DB_Starter.GetStart(filecode, false);
                    }
                    catch (Exception)
                    {
                        start = new Start2
                        {
                            SID = filecode,
                            Name = "Startnummer nicht vorhanden!",
                            Club = new Framework.Objects.StaticData.Club(-1, "-", 0),
                            WKP = "-",
                            Contest = new Contest
                            {
                                CON_ID = -1,
                                DIS_ID = -1,
                                CLA_ID = -1,
                                Code = "?.??.??"
                            }
                        };
                    }
                }
                else
                {
                    stromErrorMessages = stromErrorMessages + sStarter + "\r\n" + "\r\n";
                    continue;
                }

                foreach (XmlNode shotnode in nodeShooter.SelectNodes("./Aimings/AimingData/Shot"))
                {
                    bool invalid = false;
                    // The IsInnerTen attribute is optional. When it is absent, the flag passed to
                    // XShot stays false.
                    if (shotnode.Attributes["IsInnerTen"] != null)
                        invalid = Boolean.Parse(shotnode.Attributes["IsInnerTen"].InnerText);

                    decimal teiler = 0.0m;  // default if not set
                    // The RingValue whose Unit child is 'Teiler' supplies the teiler. Without it,
                    // the shot keeps 0.
                    XmlNode ringvalue = shotnode.SelectSingleNode("./RingValue[Unit='Teiler']");
                    if (ringvalue != null)
                        teiler = decimal.Parse(ringvalue["Result"].InnerText, CultureInfo.InvariantCulture);

                    // Decimal value without ambiguity
                    decimal dez = 0.0m;  // default if not set
                    ringvalue = shotnode.SelectSingleNode("./RingValue[Unit='ZehntelRing']");
                    if (ringvalue != null)
                    {
                        // The ZehntelRing result is divided by 10, so 104 becomes 10.4.
                        dez = decimal.Parse(ringvalue["Result"].InnerText, CultureInfo.InvariantCulture) / 10;  // convert to 'Ehnenzahl' here!
                    }


                    // Shot numbers come from the ShotID attribute as written. Coordinates are
                    // scaled by 10/25 in integer arithmetic, and Y also changes sign: X = 253
                    // gives 2530 / 25 = 101, and Y = 253 gives 2530 / -25 = -101, with the
                    // remainder dropped toward zero.
                    shots.Add(new XShot(
                            int.Parse(shotnode.Attributes["ShotID"].InnerText),
                            dez,
                            int.Parse(shotnode["Coordinate"]["CCoordinate"]["X"].InnerText) * 10 / 25,
                            int.Parse(shotnode["Coordinate"]["CCoordinate"]["Y"].InnerText) * 10 / -25,
                            teiler,
                            invalid,
                            MachineType.MEYTON));
                }

                // Missing shots up to the contest's shot count are filled with dummies that have
                // value 0, coordinates -1 and teiler 100000, numbered on from shots.Count + 1. For
                // example, 37 shots read of 40 expected adds shots 38 to 40. More shots than
                // expected are kept as they are.
                int count = DB_Disciplines.GetShotCount((Contest)start.Contest);
                int shotNum = shots.Count + 1;
                while (shots.Count < count)
                {
                    shots.Add(new XShot(shotNum, 0.0m, -1, -1, 100000.0m, false,
                                        MachineType.MEYTON));
                    shotNum++;
                }

                // SeriesCount is read from DB_Disciplines using the starter's contest id.
                StarterList.Add(new ResultImportStarter(start, shots) { SeriesCount = DB_Disciplines.GetSeriesCount(start.Contest.CON_ID) });
            }

            Errors = (Errors + "\r\n" + stromErrorMessages).Trim();
            return (Errors.Length > 0 ? false : true);
        }
    }
}
