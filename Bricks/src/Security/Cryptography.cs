/*
 * Encrypts a string with a password. The password's MD5 hash becomes a Triple DES key, the UTF-8
 * text is encrypted in ECB mode, and the result is Base64. Decrypt repeats the same key derivation
 * and reverses each step, so both sides must use the same password.
 */
namespace Bricks.Security
{
	using System;
	using System.Security.Cryptography;
	using System.Text;

	/// <summary>
	/// Encryption methods.
	/// </summary>
	public class Cryptography
	{
		// It makes use of the .Net cryptography classes
		public static string Encrypt(string input, string password)
		{
			MD5CryptoServiceProvider hashProvider = new MD5CryptoServiceProvider();
			byte[] bytHash = hashProvider.ComputeHash(Encoding.UTF8.GetBytes(password));
			hashProvider = null;

			TripleDESCryptoServiceProvider tdesProvider = new TripleDESCryptoServiceProvider();
			// The 16-byte MD5 digest fits directly as a two-part Triple DES key.
			tdesProvider.Key = bytHash;
			tdesProvider.Mode = CipherMode.ECB;

			byte[] bytValue = Encoding.UTF8.GetBytes(input);

			// TransformFinalBlock pads the last block with the provider's default padding, so the
			// ciphertext length is a multiple of 8 bytes.
			string res = Convert.ToBase64String(tdesProvider.CreateEncryptor().TransformFinalBlock(bytValue, 0, bytValue.Length));
			tdesProvider=null;
			return res;
		}

		public static string Decrypt(string input, string password)
		{
			MD5CryptoServiceProvider hashProvider = new MD5CryptoServiceProvider();
			byte[] bytHash = hashProvider.ComputeHash(Encoding.UTF8.GetBytes(password));
			hashProvider = null;

			TripleDESCryptoServiceProvider tdesProvider = new TripleDESCryptoServiceProvider();
			tdesProvider.Key = bytHash;
			tdesProvider.Mode = CipherMode.ECB;


			// Input that is not Base64 throws a FormatException here, before any decryption.
			byte[] bytValue = Convert.FromBase64String(input);
			string res = Encoding.UTF8.GetString(tdesProvider.CreateDecryptor().TransformFinalBlock(bytValue, 0, bytValue.Length));
			tdesProvider=null;
			return res;
		}
	}
}
