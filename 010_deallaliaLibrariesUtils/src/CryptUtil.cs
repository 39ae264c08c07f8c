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
			
			cryptoProvider.Key = passitgen.CryptDeriveKey("RC2", "MD5", 128, new byte[8]);

			MemoryStream mStream = new MemoryStream(message.Length*2);
			CryptoStream encStream = new CryptoStream(mStream,
				cryptoProvider.CreateEncryptor(),
				CryptoStreamMode.Write);

			byte[] toEncrypt = ASCIIEncoding.UTF8.GetBytes(message);
			encStream.Write(toEncrypt, 0, toEncrypt.Length);
			encStream.FlushFinalBlock();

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
			
			cryptoProvider.Key = passitgen.CryptDeriveKey("RC2", "MD5", 128, new byte[8]);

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
	}
}
