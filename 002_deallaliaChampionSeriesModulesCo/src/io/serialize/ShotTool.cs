/*
 * Saves and loads shot lists as binary-serialized files in a shots folder under the current
 * project's location, with one file per number named number.obj. Each method rebuilds the shared
 * static path from ChampionshipControl before using it. GetSeriesFromShotPic loads a list and
 * counts how many shots have each ring value.
 */
using System;
using System.IO;
using System.Collections;
using System.Runtime.Serialization.Formatters.Binary;
using de.allalia.Libraries.Properties;
using static de.allalia.Libraries.IO.Log;
using de.allalia.Libraries.MachineCom.data;
using de.allalia.ChampionSeries.Modules.Configurator.controls;

namespace de.allalia.ChampionSeries.Modules.Configurator.io.serialize 
{
	/// <summary>
	/// Zusammenfassung für ShotTool.
	/// </summary>
	public class ShotTool 
	{
		
		private const string FILE_ENDING=".obj";
		/// <summary>
		/// Shared by all methods and overwritten at the start of each call.
		/// </summary>
		private static string path;

		public static bool SaveShots(int snr, ArrayList shots)
		{
			path=ChampionshipControl.Instance.ProjectInfo.Location+@"\shots";
			try
			{
				if (!Directory.Exists(path))
				{
					Directory.CreateDirectory(path);
				}
				string fn=path+@"\"+snr.ToString()+FILE_ENDING;
				// Any existing file is deleted so the new list replaces it completely.
				if (File.Exists(fn)) File.Delete(fn);
				FileStream fs = new FileStream(fn, FileMode.Create);
				BinaryFormatter formatter = new BinaryFormatter();
				// The whole ArrayList is serialized, so every element in it must be serializable.
				formatter.Serialize(fs, shots);
				fs.Close();
				return true;
			}
			catch (Exception e)
			{
				Err.WriteLine(@"ShotTool.SaveShots",e.Message);
				// The error is logged and false is returned; the stream is not closed on this
				// path.
				return false;
			}
		}

		public static ArrayList LoadShots(int snr)
		{
			path=ChampionshipControl.Instance.ProjectInfo.Location+@"\shots";
			try
			{
				if (!Directory.Exists(path))
				{
					// A missing folder is created, and null is returned because no file can exist
					// in it yet.
					Directory.CreateDirectory(path);
					return null;
				}
				string fn=path+@"\"+snr.ToString()+FILE_ENDING;
				if (!File.Exists(fn)) return null;
				FileStream fs = new FileStream(fn, FileMode.Open);
				BinaryFormatter formatter = new BinaryFormatter();
				ArrayList al = (ArrayList)formatter.Deserialize(fs);
				fs.Close();
				return al;
			}
			catch (Exception e)
			{
				e.ToString();
				// Every error gives null without logging, the same as a missing file.
				return null;
			}
		}

		public static bool ExistsShotPicture(int snr)
		{
			path=ChampionshipControl.Instance.ProjectInfo.Location+@"\shots";
			return File.Exists(path+@"\"+snr.ToString()+FILE_ENDING);
		}

		public static int[] GetSeriesFromShotPic(int snr)
		{
			if (ExistsShotPicture(snr))
			{
				ArrayList _shots = LoadShots(snr);
				if (_shots == null) return null;
				// Index 1 to 10 counts the shots per ring value. Shots of 10, 9 and 10 give
				// _rings[10] = 2 and _rings[9] = 1.
				int[] _rings = new int[11];
				//_ring[0] ist immer 0, weil es keinen 0-er ring gibt, aber vereinfacht das schreiben
				foreach (Shot_old shot in _shots)
				{
					_rings[(int)shot.Value]++;
				}
				return _rings;
			}
			else return null;
		}

	}
}
