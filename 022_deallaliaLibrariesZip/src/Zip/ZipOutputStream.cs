/*
 * Writes entries one at a time through a create-mode ZipArchive: PutNextEntry disposes any open
 * entry stream before creating the next entry, and Write feeds the current one. Finish disposes
 * the archive so that it writes the central directory, and sets finished; after that PutNextEntry
 * throws and CanWrite is false. Dispose runs Finish and then closes the base stream even if Finish
 * throws.
 */
using System;
using System.IO;
using System.IO.Compression;

namespace de.allalia.Libraries.Zip.Zip
{
	/// <summary>
	/// Schreibt ein ZIP-Archiv in einen Stream: PutNextEntry beginnt einen Eintrag, Write schreibt
	/// dessen Daten, Finish schreibt das Inhaltsverzeichnis, Close schließt den Stream.
	/// Die Arbeit macht System.IO.Compression.ZipArchive.
	/// </summary>
	public class ZipOutputStream : Stream
	{
		private readonly Stream baseStream;
		private ZipArchive archive;
		private Stream entryStream;
		private CompressionLevel level = CompressionLevel.Optimal;
		private bool finished;

		public ZipOutputStream(Stream baseOutputStream)
		{
			if (baseOutputStream == null)
				throw new ArgumentNullException("baseOutputStream");

			baseStream = baseOutputStream;
			archive = new ZipArchive(baseOutputStream, ZipArchiveMode.Create, true);
		}

		/// <summary>
		/// 0 = nur speichern ... 9 = beste Kompression; gilt für die folgenden Einträge.
		/// </summary>
		public void SetLevel(int level)
		{
			if (level < 0 || level > 9)
				throw new ArgumentOutOfRangeException("level");

			// Maps the 0 to 9 scale onto three levels: SetLevel(5) gives Fastest, SetLevel(6)
			// gives Optimal, and 0 stores without compression.
			if (level == 0)
				this.level = CompressionLevel.NoCompression;
			else if (level < 6)
				this.level = CompressionLevel.Fastest;
			else
				this.level = CompressionLevel.Optimal;
		}

		public void PutNextEntry(ZipEntry entry)
		{
			if (entry == null)
				throw new ArgumentNullException("entry");
			if (finished)
				throw new InvalidOperationException("Das Archiv ist bereits abgeschlossen.");

			// A create-mode ZipArchive refuses a new entry while an earlier entry stream is still
			// open, so the previous one must be disposed first.
			CloseEntry();

			// Directory entries are stored uncompressed whatever the level. Size and Crc of the
			// passed entry are not read; the archive derives them from the written bytes.
			ZipArchiveEntry zipEntry = archive.CreateEntry(entry.Name, entry.IsDirectory ? CompressionLevel.NoCompression : level);
			zipEntry.LastWriteTime = entry.DateTime;
			entryStream = zipEntry.Open();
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
		/// Schließt den letzten Eintrag ab und schreibt das Inhaltsverzeichnis; der Stream bleibt offen.
		/// </summary>
		public void Finish()
		{
			if (finished)
				return;

			CloseEntry();
			archive.Dispose();
			// The finished flag makes repeated calls return before they touch the cleared archive.
			archive = null;
			finished = true;
			baseStream.Flush();
		}

		public override void Write(byte[] buffer, int offset, int count)
		{
			if (entryStream == null)
				throw new InvalidOperationException("Kein Eintrag geöffnet (PutNextEntry fehlt).");

			entryStream.Write(buffer, offset, count);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && baseStream != null)
			{
				try
				{
					// The finally closes the base stream even when writing the directory fails.
					Finish();
				}
				finally
				{
					baseStream.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		public override bool CanRead { get { return false; } }
		public override bool CanSeek { get { return false; } }
		public override bool CanWrite { get { return !finished; } }

		public override long Length { get { throw new NotSupportedException(); } }

		public override long Position
		{
			get { throw new NotSupportedException(); }
			set { throw new NotSupportedException(); }
		}

		public override void Flush()
		{
			// After Finish, CloseEntry has cleared entryStream, so Flush does nothing.
			if (entryStream != null)
				entryStream.Flush();
		}

		public override int Read(byte[] buffer, int offset, int count)
		{
			throw new NotSupportedException();
		}

		public override long Seek(long offset, SeekOrigin origin)
		{
			throw new NotSupportedException();
		}

		public override void SetLength(long value)
		{
			throw new NotSupportedException();
		}
	}
}
