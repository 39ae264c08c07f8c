/*
 * Provides small file-system helpers: file size, JPEG and PNG detection by leading signature
 * bytes, and lookups of files by name pattern and creation time in a directory. The signature
 * checks turn every I/O error into false, while the other methods let exceptions from FileInfo and
 * DirectoryInfo reach the caller.
 */
using System;
using System.IO;
using System.Linq;

namespace de.allalia.Libraries.Utils
{
	public class FileUtil
	{
		public static long GetFileSizeKB(string filePath)
		{
			FileInfo f = new FileInfo(filePath);
			// Integer division rounds down, so 1023 bytes give 0 and 2047 give 1.
			return (f.Length / 1024);
		}
		
        public static bool IsJpeg(string filePath)
        {
            byte[] jpegSignature = new byte[] { 0xFF, 0xD8, 0xFF };

            try
            {
                using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                {
                    byte[] header = new byte[jpegSignature.Length];
                    int bytesRead = fs.Read(header, 0, jpegSignature.Length);

                    // Files shorter than the signature are not JPEGs; after this check bytesRead
                    // equals the signature length.
                    if (bytesRead < jpegSignature.Length)
                        return false;

                    for (int i = 0; i < bytesRead; i++)
                    {
                        if (header[i] != jpegSignature[i])
                            return false;
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        public static bool IsPng(string filePath)
        {
            byte[] pngSignature = new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A };

            try
            {
                using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                {
                    byte[] header = new byte[pngSignature.Length];
                    int bytesRead = fs.Read(header, 0, pngSignature.Length);

                    // Applies the same short-file rule as IsJpeg, with the eight-byte PNG
                    // signature.
                    if (bytesRead < pngSignature.Length)
                        return false;

                    for (int i = 0; i < bytesRead; i++)
                    {
                        if (header[i] != pngSignature[i])
                            return false;
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        public static bool ExistsFileForToday(string directoryPath, string filePattern)
        {
            DirectoryInfo dir = new DirectoryInfo(directoryPath);
            // CreationTime is local time, and its Date is compared with the local current date.
            var filesToday = dir.GetFiles(filePattern).Where(f => f.CreationTime.Date == DateTime.Today).ToArray();
            return filesToday.Length > 0;
        }

        public static string GetNextFreeFileName(string directoryPath, int maxNumber, string fileName, string fileExtension)
        {
            for (int i = 1; i <= maxNumber; i++)
            {
                // Pads to two digits: name log, i 3 and extension txt give log03.txt; from 100 on,
                // the number simply grows longer.
                string fileNameNumbered = string.Format("{0}{1:00}.{2}", fileName, i, fileExtension);
                if (!System.IO.File.Exists(Path.Combine(directoryPath, fileNameNumbered)))
                {
                    // Returns only the file name, not the combined path.
                    return fileNameNumbered;
                }
            }
            return null; // Keine freie Zahl gefunden
        }

        public static string GetOldestFileName(string directoryPath, string filePattern)
        {
            DirectoryInfo dir = new DirectoryInfo(directoryPath);
            // OrderBy is stable, so when creation times are equal the first file in GetFiles order
            // wins; no match gives null.
            var oldestFile = dir.GetFiles(filePattern).OrderBy(f => f.CreationTime).FirstOrDefault();
            return oldestFile?.Name;
        }
    }
}
