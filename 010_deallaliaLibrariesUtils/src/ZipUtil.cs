/*
 * Builds zip archives from single files, file lists or whole directory trees and extracts them
 * again, using the zip library's ZipOutputStream and ZipInputStream. The monitored variants call
 * Show and Refresh first, PerformStep after fixed stages and Finish at the end, with Alert
 * reporting a failure. Every writer deletes an existing target archive first and reads each source
 * file fully into memory before writing its entry. The extractors pass each output path through
 * GetPathInsideFolder, so an entry whose path leads outside the target folder raises an
 * IOException.
 */
using de.allalia.ChampionSeries.Libraries.Monitoring;
using de.allalia.Libraries.Zip.Checksums;
using de.allalia.Libraries.Zip.Zip;
using System;
using System.IO;
using System.Collections;

namespace de.allalia.Libraries.Utils
{
	public class ZipUtil
	{
		/// <summary>
		/// Entry names are the file names exactly as passed, so full paths are stored as given; the
		/// timestamp is the time of zipping, not of the file.
		/// </summary>
		public static bool ZipFiles(string zipfile, string[] filenames)
		{
			if (File.Exists(zipfile))
				File.Delete(zipfile);

			Crc32 crc = new Crc32();

			ZipOutputStream s = new ZipOutputStream(File.Create(zipfile));
			s.SetLevel(9);

			foreach(string filename in filenames)
			{
				try
				{
					FileStream fs = File.OpenRead(filename);

					byte[] buffer = new byte[fs.Length]; 
					fs.Read(buffer, 0, buffer.Length);
			
					ZipEntry entry = new ZipEntry(filename);

					entry.DateTime = DateTime.Now; 

					entry.Size = fs.Length;

					fs.Close();
					
					// The same Crc32 is reused, so it must be reset for each file; the CRC is set
					// on the entry before PutNextEntry writes its header.
					crc.Reset();
					crc.Update(buffer);

					entry.Crc  = crc.Value;

					s.PutNextEntry(entry);

					s.Write(buffer, 0, buffer.Length);
				}
				catch 
				{
					return false;
				}
			}
			s.Finish();
			s.Close();

			return true;
		}


		public static bool ZipFile(string zipfile, string filename)
		{
			if (File.Exists(zipfile))
				File.Delete(zipfile);

			Crc32 crc = new Crc32();

			ZipOutputStream s = new ZipOutputStream(File.Create(zipfile));
			s.SetLevel(9);

			try
			{
				FileStream fs = File.OpenRead(filename);

				byte[] buffer = new byte[fs.Length]; 
				fs.Read(buffer, 0, buffer.Length);
			
				ZipEntry entry = new ZipEntry(filename);

				entry.DateTime = DateTime.Now; 

				entry.Size = fs.Length;

				fs.Close();
				
				crc.Reset();
				crc.Update(buffer);

				entry.Crc  = crc.Value;

				s.PutNextEntry(entry);

				s.Write(buffer, 0, buffer.Length);
			}
			catch 
			{
				// Unlike the monitored variants, a failure here leaves the created archive file on
				// disk.
				s.Close();

				return false;
			}

			s.Finish();
			s.Close();

			return true;
		}

		/// <summary>
		/// Makes ten PerformStep calls on success, so a monitor range of 10 fits; deleting or
		/// creating the archive happens before the try, and errors there reach the caller without
		/// Alert or Finish.
		/// </summary>
		public static bool ZipFileMonitored(IMonitor monitor, string zipfile, string filename)
		{
			monitor.Show();
			monitor.Refresh();

			if (File.Exists(zipfile))
				File.Delete(zipfile);

			monitor.PerformStep();

			Crc32 crc = new Crc32();

			ZipOutputStream s = new ZipOutputStream(File.Create(zipfile));
			s.SetLevel(9);
			monitor.PerformStep();

			try
			{
				FileStream fs = File.OpenRead(filename);
				monitor.PerformStep();

				byte[] buffer = new byte[fs.Length]; 
				fs.Read(buffer, 0, buffer.Length);
			
				ZipEntry entry = new ZipEntry(filename);
				monitor.PerformStep();

				entry.DateTime = DateTime.Now; 

				entry.Size = fs.Length;
				monitor.PerformStep();

				fs.Close();
				
				crc.Reset();
				crc.Update(buffer);
				monitor.PerformStep();

				entry.Crc  = crc.Value;
				monitor.PerformStep();

				s.PutNextEntry(entry);
				monitor.PerformStep();

				s.Write(buffer, 0, buffer.Length);
				monitor.PerformStep();
			}
			catch(Exception ex)
			{
				s.Close();
				monitor.Alert("ZIPFilesMonitored", "Fehler beim Erstellen des Exports:\n" + ex.Message);
				monitor.Finish();
				File.Delete(zipfile);

				return false;
			}

			s.Finish();
			s.Close();
			monitor.PerformStep();
			
			monitor.Finish();
			return true;
		}

		/// <summary>
		/// Calls PerformStep 3 + 6n times for n files on success, for example 27 for four files;
		/// the first failing file aborts the whole archive.
		/// </summary>
		public static bool ZipFilesMonitored(IMonitor monitor, string zipfile, string[] filenames)
		{
			monitor.Show();
			monitor.Refresh();
            
			if (File.Exists(zipfile))
				File.Delete(zipfile);
			monitor.PerformStep();

			Crc32 crc = new Crc32();

			ZipOutputStream s = new ZipOutputStream(File.Create(zipfile));
			s.SetLevel(9);
			monitor.PerformStep();

			foreach(string filename in filenames)
			{
				try
				{
					FileStream fs = File.OpenRead(filename);
					monitor.PerformStep();

					byte[] buffer = new byte[fs.Length]; 
					fs.Read(buffer, 0, buffer.Length);
			
					ZipEntry entry = new ZipEntry(filename);
					monitor.PerformStep();

					entry.DateTime = DateTime.Now; 

					entry.Size = fs.Length;

					fs.Close();
					monitor.PerformStep();
					
					crc.Reset();
					crc.Update(buffer);
					monitor.PerformStep();

					entry.Crc  = crc.Value;
					s.PutNextEntry(entry);
					monitor.PerformStep();

					s.Write(buffer, 0, buffer.Length);
					monitor.PerformStep();
				}
				catch(Exception ex)
				{
					s.Close();
					monitor.Alert("ZIPFilesMonitored", "Fehler beim Erstellen des Exports:\n" + ex.Message);
					monitor.Finish();
					File.Delete(zipfile);

					return false;
				}
			}
			s.Finish();
			s.Close();
			monitor.PerformStep();

			monitor.Finish();
			return true;
		}

		public static string[] Unzip(string _import_path, string zipfile)
		{			
			// Passes no monitor and no Finish: an extraction error is swallowed and an empty array
			// returned.
			return UnzipMonitored(null, false, _import_path, zipfile);
		}


		/// <summary>
		/// Extracts file entries flat into _import_path, keeping only the name after the last slash
		/// or backslash, and returns the written paths; on any exception it returns an empty array.
		/// </summary>
		public static string[] UnzipMonitored(IMonitor monitor, bool _exit_monitoring, 
			string _import_path, string zipfile)
		{			
			if (monitor != null)
				monitor.Show();
			if (monitor != null)
				monitor.Refresh();
			
			ZipInputStream stream = null;
			ArrayList list = new ArrayList();

			try
			{
				stream = new ZipInputStream(File.Open(zipfile, FileMode.Open));
			
				ZipEntry entry;

				//Höchstens 100000 Einträge entpacken
				int perfstep= 100000;
				int ps		= perfstep;

				if (monitor != null)
					monitor.PerformStep();

				// ps is decremented only after an entry was read, so at most 100000 entries are
				// processed.
				while ( (entry = stream.GetNextEntry()) != null && ps-- > 0)
				{					
					if (!entry.IsDirectory || stream.Length == 0)
					{		
						if (entry.Name != String.Empty)
						{
							//Filename für das Entpacken...	
							int nameidx		= entry.Name.LastIndexOfAny(new[] { '\\', '/' });
							// Folders are dropped, so entries with the same name in different
							// folders overwrite each other through File.Create.
							string filename = entry.Name.Substring(nameidx+1);
							// Throws IOException if the name resolves outside _import_path, which
							// the catch turns into an empty result and, with a monitor, an Alert.
							string path 	= GetPathInsideFolder(_import_path+"\\", _import_path+"\\"+filename);			
							
							FileStream outputstream= File.Create(path);				

							int size = 2048; 
							byte[] buffer = new byte[2048];

							while (true) 
							{
								size = stream.Read(buffer, 0, buffer.Length);
								
								if (size > 0) 
								{										
									outputstream.Write(buffer, 0, size);
								}
								
								else
									break;
							}
							outputstream.Close();

							//Entpackte Datei der Liste anfügen
							list.Add(path);

							//PerformStep
							if (perfstep - ps < 3)
							{
								// ps drops for every entry read, so perfstep - ps is 1 and 2 for
								// the first two entries only; at most two steps are reported for
								// entries, with skipped entries included in the count.
								if (monitor != null)
									monitor.PerformStep();					
							}
						}
					}					
				}	
				
				stream.Close();                                
		
				if (monitor != null)
					monitor.PerformStep();

				if (_exit_monitoring) 
					if (monitor != null)
						monitor.Finish();
			}
			
			catch(Exception ex)
			{
				if (stream != null)
					stream.Close();
				
				// Drops the paths already extracted, so a partial extraction reports no files
				// although they stay on disk.
				list.Clear();
				
				if (monitor != null)
					monitor.Alert("ZIPUnzip", ex.Message);
				
				if (_exit_monitoring) 
					if (monitor != null)
						monitor.Finish();
			}

			return (string[]) list.ToArray(typeof(string));
		}

        /// <summary>
        /// Entry names are relative to the parent of path, so the archive starts with the folder's
        /// own name: base/export/a.txt is stored as export/a.txt. A root folder has no parent, so
        /// di.Parent is null and the call throws.
        /// </summary>
        public static void ZipDirectory(string path, string zipFile)
        {
            if (File.Exists(zipFile))	//bei evtl. vorhandener Zip-Datei löschen
                File.Delete(zipFile);

            ZipOutputStream s = new ZipOutputStream(File.Create(zipFile));

            s.SetLevel(1); //0 - store only to 9 - means best compression

            DirectoryInfo di = new DirectoryInfo(path);
            string parentPath = di.Parent.FullName + Path.DirectorySeparatorChar;

            GoSubdirs(ref s, path, parentPath);

            s.Close();
        }
        private static void GoSubdirs(ref ZipOutputStream s, string path, string parentPath)
        {
            DirectoryInfo di = new DirectoryInfo(path);

            // Works depth-first: files of subfolders are written before the folder's own files,
            // and empty folders produce no entries.
            foreach (DirectoryInfo subdir in di.GetDirectories())
            {
                GoSubdirs(ref s, subdir.FullName, parentPath);
            }

            foreach (FileInfo file in di.GetFiles())
            {
                FileStream fs = File.OpenRead(file.FullName);
                byte[] buffer = new byte[fs.Length];
                fs.Read(buffer, 0, buffer.Length);

                //evtl.führenden Backslash entfernen
                ZipEntry entry = new ZipEntry(
                    ZipEntry.CleanName(di.FullName.Replace(parentPath, "") + "/" + file.Name));
                entry.Size = fs.Length;
                fs.Close();

                s.PutNextEntry(entry);
                s.Write(buffer, 0, buffer.Length);
            }
        }
        /// <summary>
        /// Recreates the archive's folder structure under path, checking each directory and file
        /// path with GetPathInsideFolder; existing files are overwritten.
        /// </summary>
        public static void UnzipDirectory(string path, string zipFile)
        {
            string pathDestination = path;

            using (ZipInputStream zs = new ZipInputStream(new System.IO.FileStream(zipFile, System.IO.FileMode.Open)))
            {
                ZipEntry entry;
                while ((entry = zs.GetNextEntry()) != null)
                {
                    string directoryName = System.IO.Path.GetDirectoryName(entry.Name);
                    string fileName = System.IO.Path.GetFileName(entry.Name);

                    // create directory
                    directoryName = GetPathInsideFolder(pathDestination,
                        System.IO.Path.Combine(pathDestination, directoryName));
                    // Directory entries, whose file name is empty, only create their folder;
                    // root-level entries get the destination itself.
                    System.IO.Directory.CreateDirectory(directoryName);

                    // save file
                    if (!fileName.Equals(string.Empty))
                    {
                        using (System.IO.FileStream streamWriter = System.IO.File.Create(
                            GetPathInsideFolder(pathDestination, System.IO.Path.Combine(directoryName, fileName))))
                        {
                            int size;
                            byte[] data = new byte[2048];
                            while (true)
                            {
                                size = zs.Read(data, 0, data.Length);
                                if (size > 0)
                                {
                                    streamWriter.Write(data, 0, size);
                                }
                                else
                                {
                                    break;
                                }
                            }
                            streamWriter.Close();
                        }
                    }
                }
                zs.Close();
            }
        }

        /// <summary>
        /// Resolves both paths to full form with a trailing separator and requires the target to
        /// start with the base, ignoring case; the trailing separator lets the base itself pass and
        /// rejects a sibling such as out2 for base out. Returns targetPath unchanged, an empty base
        /// means the current directory, and .. segments leading outside throw IOException.
        /// </summary>
        private static string GetPathInsideFolder(string basePath, string targetPath)
        {
            string sep = Path.DirectorySeparatorChar.ToString();
            string baseFull = Path.GetFullPath(string.IsNullOrEmpty(basePath) ? "." : basePath);
            if (!baseFull.EndsWith(sep))
                baseFull += sep;

            string targetFull = Path.GetFullPath(targetPath);
            if (!targetFull.EndsWith(sep))
                targetFull += sep;

            if (!targetFull.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase))
                throw new IOException("Ungültiger Pfad im Archiv: " + targetPath);

            return targetPath;
        }
    }
}
