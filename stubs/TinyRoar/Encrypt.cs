// Stand-in for the TinyRoar framework (TinyRoar.Framework.Encrypt): AES with a key of this stand-in's own; what it wrote it reads back.
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace TinyRoar.Framework
{
	public class Encrypt
	{
		private static readonly byte[] key = SHA256.HashData(Encoding.UTF8.GetBytes("stand-in save key"));

		// A fresh IV, then the cipher text of the UTF-8 text.
		public byte[] EncryptStringToBytes(string text)
		{
			using (Aes aes = Aes.Create())
			{
				aes.Key = key;
				byte[] cipher = aes.EncryptCbc(Encoding.UTF8.GetBytes(text), aes.IV);
				byte[] bytes = new byte[aes.IV.Length + cipher.Length];
				aes.IV.CopyTo(bytes, 0);
				cipher.CopyTo(bytes, aes.IV.Length);
				return bytes;
			}
		}

		public string DecryptStringFromBytes(byte[] bytes)
		{
			using (Aes aes = Aes.Create())
			{
				aes.Key = key;
				byte[] iv = new byte[aes.BlockSize / 8];
				System.Array.Copy(bytes, iv, iv.Length);
				return Encoding.UTF8.GetString(aes.DecryptCbc(new System.ReadOnlySpan<byte>(bytes, iv.Length, bytes.Length - iv.Length), iv));
			}
		}

		// Writes the encryption of the text file source to target.
		public void EncryptFile(string source, string target)
		{
			File.WriteAllBytes(target, EncryptStringToBytes(File.ReadAllText(source)));
		}
	}
}
