/*
 * Walks the entries of a read-mode ZipArchive in archive order, using an index that starts before
 * the first entry. Each GetNextEntry disposes the previous entry stream, copies name, time and
 * length into a fresh ZipEntry and opens the next entry's stream, which Read then drains.
 * Disposing closes the entry stream, the archive and the base stream in that order.
 */
using System;
using System.IO;
using System.IO.Compression;

namespace de.allalia.Libraries.Zip.Zip
{
	/// <summary>
	/// Liest ein ZIP-Archiv aus einem Stream: GetNextEntry geht zum nächsten Eintrag (null am
	/// Ende), Read liest dessen entpackte Daten. Die Arbeit macht System.IO.Compression.ZipArchive.
	/// </summary>
	public class ZipInputStream : Stream
	{
		private readonly Stream baseStream;
		private readonly ZipArchive archive;
		private int index = -1;
		private ZipEntry entry;
		private Stream entryStream;

		public ZipInputStream(Stream baseInputStream)
		{
			if (baseInputStream == null)
				throw new ArgumentNullException("baseInputStream");

			baseStream = baseInputStream;
			// leaveOpen is true, so disposing the archive leaves the base stream open; Dispose
			// closes it explicitly afterwards.
			archive = new ZipArchive(baseInputStream, ZipArchiveMode.Read, true);
		}

		public ZipEntry GetNextEntry()
		{
			CloseEntry();

			// With 3 entries and index 2, 2 + 1 >= 3 signals the end. entry is cleared so Length
			// throws, and index stays put so later calls keep returning null.
			if (index + 1 >= archive.Entries.Count)
			{
				entry = null;
				return null;
			}

			index++;
			ZipArchiveEntry zipEntry = archive.Entries[index];
			entry = new ZipEntry(zipEntry.FullName);
			entry.DateTime = zipEntry.LastWriteTime.DateTime;
			// Crc is not copied and stays -1 from the ZipEntry constructor.
			entry.Size = zipEntry.Length;
			entryStream = zipEntry.Open();
			return entry;
		}

		private void CloseEntry()
		{
			if (entryStream != null)
			{
				entryStream.Dispose();
				entryStream = null;
			}
		}

		/// <summary>
		/// Liest entpackte Daten des aktuellen Eintrags; 0 am Ende des Eintrags oder ohne Eintrag.
		/// </summary>
		public override int Read(byte[] buffer, int offset, int count)
		{
			// Before the first GetNextEntry or after the last, no entry stream is open.
			if (entryStream == null)
				return 0;

			return entryStream.Read(buffer, offset, count);
		}

		/// <summary>
		/// Unkomprimierte Größe des aktuellen Eintrags.
		/// </summary>
		public override long Length
		{
			get
			{
				if (entry == null)
					throw new InvalidOperationException("Kein aktueller Eintrag.");

				return entry.Size;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				CloseEntry();
				archive.Dispose();
				baseStream.Dispose();
			}
			base.Dispose(disposing);
		}

		public override bool CanRead { get { return true; } }
		public override bool CanSeek { get { return false; } }
		public override bool CanWrite { get { return false; } }

		public override long Position
		{
			get { throw new NotSupportedException(); }
			set { throw new NotSupportedException(); }
		}

		public override void Flush()
		{
		}

		public override long Seek(long offset, SeekOrigin origin)
		{
			throw new NotSupportedException();
		}

		public override void SetLength(long value)
		{
			throw new NotSupportedException();
		}

		public override void Write(byte[] buffer, int offset, int count)
		{
			throw new NotSupportedException();
		}
	}
}
