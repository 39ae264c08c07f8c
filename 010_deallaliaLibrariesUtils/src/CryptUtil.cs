/*
 * Encrypts and decrypts strings with TripleDES, keyed by the MD5 hash of a fixed passphrase and
 * using a fixed IV, and exchanges the ciphertext as Base64. Both methods build an identical
 * provider, so DecryptMessage reverses EncryptMessage, and the text is UTF-8 on both sides.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace de.allalia.Libraries.Utils
{
	public class CryptUtil
	{
		private const string APPENDIX = "<PASSPHRASE>";
	
		public static string EncryptMessage(string message)
		{		
			TripleDESCryptoServiceProvider cryptoProvider  = new TripleDESCryptoServiceProvider();
			cryptoProvider.IV = new byte[8];
			
			PasswordDeriveBytes passitgen = new PasswordDeriveBytes(
				APPENDIX, new byte[0]);
			
			// MD5 yields 16 bytes, which is a valid two-key TripleDES key length.
			cryptoProvider.Key = CryptDeriveKey(APPENDIX);

			// The capacity is only a starting size; the stream grows as needed.
			MemoryStream mStream = new MemoryStream(message.Length*2);
			CryptoStream encStream = new CryptoStream(mStream,
				cryptoProvider.CreateEncryptor(),
				CryptoStreamMode.Write);

			byte[] toEncrypt = ASCIIEncoding.UTF8.GetBytes(message);
			encStream.Write(toEncrypt, 0, toEncrypt.Length);
			// Writes the final padded block; without this call the last partial block never
			// reaches mStream.
			encStream.FlushFinalBlock();

			// The ciphertext is read back before Close, because Close also closes mStream.
			byte[] buf = new byte[mStream.Length];
			mStream.Position = 0;
			mStream.Read(buf, 0, (int)mStream.Length);
			encStream.Close();
			return Convert.ToBase64String(buf);
		}

		public static string DecryptMessage(string enc_message)
		{
			//String kann auch leer sein!

			if (string.IsNullOrEmpty(enc_message))
				return enc_message;

			TripleDESCryptoServiceProvider cryptoProvider  = new TripleDESCryptoServiceProvider();
			cryptoProvider.IV = new byte[8];
			
			PasswordDeriveBytes passitgen = new PasswordDeriveBytes(
				APPENDIX, new byte[0]);
			
			cryptoProvider.Key = CryptDeriveKey(APPENDIX);

			// Throws FormatException if the text is not valid Base64.
			byte[] buf = Convert.FromBase64String(enc_message);
			MemoryStream mStream = new MemoryStream(enc_message.Length);
			CryptoStream encStream = new CryptoStream(mStream,
				cryptoProvider.CreateDecryptor(),
				CryptoStreamMode.Write);

			encStream.Write(buf, 0, buf.Length);
			encStream.FlushFinalBlock();

			byte[] buf2 = new byte[mStream.Length];
			mStream.Position = 0;
			mStream.Read(buf2, 0, (int)mStream.Length);
			encStream.Close();
			return ASCIIEncoding.UTF8.GetString(buf2);
		}

		/// <summary>
		/// Schlüssel wie PasswordDeriveBytes.CryptDeriveKey("RC2", "MD5", 128, ...), das Mono nicht
		/// kennt (CSP): bei 128 Bit aus MD5 ist der Schlüssel der MD5-Hash des Kennworts (UTF-8).
		/// </summary>
		private static byte[] CryptDeriveKey(string password)
		{
			using (MD5 md5 = MD5.Create())
			{
				return md5.ComputeHash(new UTF8Encoding(false).GetBytes(password));
			}
		}
	}
}
