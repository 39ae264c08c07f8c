/*
 * Writes the project list to the project index XML file as hand-built text and replaces the
 * previous file. The root tag comes from configuration. Title and numbers go through
 * XmlConvert.EncodeName so that ProjectReader can decode them, while name and lastchanged are
 * written as they are.
 */
using System;
using System.IO;
using System.Xml;
using de.allalia.Libraries.Properties;
using de.allalia.Libraries.IO;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using static de.allalia.Libraries.IO.Log;

namespace de.allalia.ChampionSeries.Modules.Configurator.io.XML 
{
	/// <summary>
	/// Zusammenfassung für ProjectWriter.
	/// </summary>
	public class ProjectWriter 
	{
		private readonly string root_tag;
		public ProjectWriter()
		{
			root_tag = ApplicationProperties.Get("de.allalia.ChampionSeries.Modules.Configurator.ProjectTag").ToString();
		}

		public void WriteOut(CSProject[] _projects)
		{
			FileInfo finfo = new FileInfo(CSProjectPathes.ProjectXMLFile);
			// CreateText creates or overwrites the file and writes UTF-8, which matches the
			// declaration below.
			StreamWriter swri = finfo.CreateText();
			swri.WriteLine(@"<?xml version=""1.0"" encoding=""utf-8"" ?>"+swri.NewLine+swri.NewLine);
			// The saved attribute records the write time as dd.MM.yyyy HH:mm:ss.
			swri.WriteLine(@"<"+root_tag+@" saved="""+DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss")+@""">"+swri.NewLine);
			
			foreach (CSProject proj in _projects)
			{
				swri.WriteLine("    <project>");
				swri.WriteLine("        <name>"+proj.Name+"</name>");
				swri.WriteLine("        <title>"+XmlConvert.EncodeName(proj.Title)+"</title>");
                swri.WriteLine("        <numbers>" + XmlConvert.EncodeName(proj.Numbers) + "</numbers>");
				// ProjectReader parses this value with dd.MM.yyyy, so LastChangedString must
				// produce exactly that form.
				swri.WriteLine("        <lastchanged>"+proj.LastChangedString+"</lastchanged>");
				swri.WriteLine("    </project>");
				swri.WriteLine();
			}

			swri.WriteLine(@"</"+root_tag+">");
			swri.Close();
		}
	}
}
