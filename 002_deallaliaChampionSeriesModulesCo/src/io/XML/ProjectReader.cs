/*
 * Reads the project index XML into CSProject objects and returns only those whose project file
 * exists on disk. A project is created when its lastchanged element is read, using the most recent
 * name, title and numbers seen, so these must come before lastchanged in each project. Dropped
 * projects set CorrectionNeeded, which reflects the latest ReadProjects call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using de.allalia.Libraries.Properties;
using de.allalia.ChampionSeries.Modules.Configurator;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using static de.allalia.Libraries.IO.Log;
using de.allalia.Libraries.IO;
using de.allalia.ChampionSeries.Framework;

namespace de.allalia.ChampionSeries.Modules.Configurator.io.XML 
{
	/// <summary>
	/// Liest die verhandenen Projektdaten aus.
	/// </summary>
	public class ProjectReader 
	{
		private bool correctionNeeded;
		public bool CorrectionNeeded
		{
			get 
			{
				return correctionNeeded;
			}
		}
		public CSProject[] ReadProjects()
		{
			// Reset on each call, so the flag describes only this read.
			correctionNeeded = false;
			string ProjPath = ApplicationProperties.GetPath("de.allalia.ChampionSeries.Modules.Configurator.Pathes.Projects");
			string projExt = ApplicationProperties.Get("de.allalia.ChampionSeries.Modules.Configurator.Extensions.Project").ToString();
			XmlTextReader reader = new XmlTextReader(CSProjectPathes.ProjectXMLFile);
			reader.XmlResolver = null;

			string _name = "";
			string _title = "";
            string _numbers = "";
			List<CSProject> _projects = new List<CSProject>();

			// Any read or parse error ends the loop silently; projects added before the error are
			// kept.
			try
			{
				while (reader.Read()) 
				{
					if (reader.NodeType == XmlNodeType.Element && reader.Name =="name") 
					{
						// The name is read without DecodeName because ProjectWriter writes it
						// unencoded, unlike title and numbers.
						_name = reader.ReadString();
					}
					if (reader.NodeType == XmlNodeType.Element && reader.Name == "title") 
					{
						_title = XmlConvert.DecodeName(reader.ReadString());
					}
					if (reader.NodeType == XmlNodeType.Element && reader.Name == "numbers") 
					{
						_numbers = XmlConvert.DecodeName(reader.ReadString());
					}
					if (reader.NodeType == XmlNodeType.Element && reader.Name == "lastchanged") 
					{
						// The date must match dd.MM.yyyy exactly, otherwise ParseExact throws and
						// reading stops.
						DateTime _dt = DateTime.ParseExact(reader.ReadString(), "dd.MM.yyyy", System.Globalization.CultureInfo.InvariantCulture);
                        _projects.Add(new CSProject(_name, _title, _dt, _numbers));
					}
				}
			}
			catch 
			{

			}

			reader.Close();

			CSProject[] _all = new CSProject[_projects.Count];

			int _count = 0;
			int _c = 0;
			IEnumerator myEnumerator = _projects.GetEnumerator();
			while (myEnumerator.MoveNext())
			{
				CSProject _csp = (CSProject)myEnumerator.Current;
				// The expected file is ProjPath\Name\Name.ext; for a project named abc with
				// extension x, that is ProjPath\abc\abc.x.
				if (File.Exists(ProjPath+"\\"+_csp.Name+"\\"+_csp.Name+"."+projExt))
				{
					_all[_c] = (CSProject)_csp;
					_count++;
				}
				else
				{
					correctionNeeded = true;
					_all[_c] = null;
				}
				_c++;
			}

			//jetzt projekte in finales array packen ohne zwischenraeume
			CSProject[] _projs = new CSProject[_count];
			_count = 0;
			foreach (CSProject _PROJ in _all)
			{
				if (_PROJ != null)
					_projs[_count++] = _PROJ;
			}
			return _projs;

		}
	}
}
