/*
 * Keeps values in Unity PlayerPrefs in encrypted form. Each caller key gets the game token as a
 * prefix and is hashed with SHA1 into Base64, so the stored key name differs from the one the
 * caller passes. Values are encrypted with Rijndael, using the key and IV loaded in the static
 * constructor, and stored as Base64 text. ReadEncrypted runs these steps in reverse and returns
 * the default value on any failure. SetToken changes the key prefix, so data written under one
 * token cannot be found under another.
 */
using System;
using System.IO;
using System.Security.Cryptography;

using UnityEngine;
using System.Text; 

namespace NordeVex.Encryption
{
	public class Encryption {
		internal static System.Random Random { get; private set; }

		// Base64 encoded 256-bit key and 128-bit IV, generated once for this library.
		//	         Both the key and IV are required to decrypt.
		private static string ENC_KEY = "rj+XJgLsSDrMt13BRIzlpVEmRL9Tc94Autrn9LHGZFM=";
		private static string ENC_IV = "whG+tpMMwnvVa0JQ24jr3w==";

		/// <summary>
		/// Holds only the Key and IV for reads and writes. If it stays null, the m_rij.Key access
		/// throws inside the try blocks, so writes log and return and reads fall back to the
		/// default.
		/// </summary>
		private static RijndaelManaged m_rij = null;

		private static bool m_gen_get = false;
		private static bool m_genuine = false;
		/// <summary>
		/// Matches what SetToken("") produces.
		/// </summary>
		private static string m_game_specific_token = "DKGames::";

		static Encryption()
		{
			// Seeds from the clock ticks cast to int, so the sequence differs between runs.
			Random = new System.Random((int)DateTime.Now.Ticks);
			
			try
			{
				m_rij = new RijndaelManaged();
				
				m_rij.Key = StringToByteArray(ENC_KEY);
				m_rij.IV = StringToByteArray(ENC_IV);
			}
			catch
			{
				m_rij = null;
				Debug.LogError("Encryption algorithm could not be created.");
			}
		}

		public static void SetToken(string token)
		{
			if(token == null)
			{
				token = string.Empty;
			}
			
			// For example, "abc" gives "DKGames:abc:". Null is treated as empty, which restores
			// the default prefix.
			m_game_specific_token = "DKGames:" + token + ":";
		}

		protected static string getStringKey(string value)
		{
			// With the default token and value "score", this hashes "DKGames::score". The 20-byte
			// SHA1 digest always becomes a 28-character Base64 key.
			return GetSHA1toBase64Hash(string.Format("{0}{1}", m_game_specific_token, value));
		}

		// Hash an input string with SHA1 and return the hash as a Base64 string.
		protected static string GetSHA1toBase64Hash(string stringToHash) {
			using var sha1 = new SHA1CryptoServiceProvider();
			byte[] bytes = Encoding.UTF8.GetBytes(stringToHash);
			
			byte[] hash = sha1.ComputeHash(bytes);
			
			return Convert.ToBase64String(hash);
		}

		/* SECURE ENCRYPTION FUNCTIONS */
		public static T ReadEncrypted<T>(string key, T default_value) where T : IConvertible
		{
			key = getStringKey(key);

			if (!PlayerPrefs.HasKey(key)) {
				return default_value;
			}
			
			// The key is known to exist from HasKey, so the null fallback is not normally
			// returned.
			string encryptedValue = PlayerPrefs.GetString(key, null);
			string result = null;

			try
			{
				if(encryptedValue != null)
					result = DecryptStringFromBytes(StringToByteArray(encryptedValue), m_rij.Key, m_rij.IV);
			}
			catch(Exception e)
			{
				if(Debug.isDebugBuild)
					Debug.LogError("Decryption Failure. Could not decrypt key '" + key + "'. Error: " + e.Message);
			}

			if(result == null)
			{
				return default_value;
			}
			else
			{
				try
				{
					// For T=int, "42" becomes 42. "abc" throws, and the catch below returns the
					// default.
					return (T)Convert.ChangeType(result, typeof(T));
				}
				catch
				{
					if(Debug.isDebugBuild)
						Debug.LogError("Could not convert value for key '" + key + "'");
				}
			}

			return default_value;
		}

		public static void WriteEncrypted(string key, string value)
		{
			byte[] encrypted = null;

			try
			{
				encrypted = EncryptStringToBytes(value, m_rij.Key, m_rij.IV);
			}
			catch
			{
				if(Debug.isDebugBuild)
					Debug.LogError("Encryption Failure. Could not encrypt key '" + key + "'");
				return;
			}

			// PlayerPrefs stores strings, so the cipher bytes are saved as Base64.
			value = ByteArrayToString(encrypted);

			// Hashed the same way as in ReadEncrypted, so both must run under the same token.
			PlayerPrefs.SetString(getStringKey(key), value);
		}

		// Convert Base64 strings to byte array
		private static byte[] StringToByteArray(string base64)
		{
			return Convert.FromBase64String(base64);
		}

		// Takes byte array back to a string so encrypted value can be stored as a string type
		private static string ByteArrayToString( byte[] ba )
		{
			return Convert.ToBase64String (ba);
		}

		private static byte[] EncryptStringToBytes(string plainText, byte[] Key, byte[] IV) 
		{
			byte[] encrypted;

			using (RijndaelManaged rijAlg = new RijndaelManaged()) 
			{
				rijAlg.Key = Key;
				rijAlg.IV = IV;
			
				using ICryptoTransform encryptor = rijAlg.CreateEncryptor(rijAlg.Key, rijAlg.IV);

				using ( MemoryStream msEncrypt = new MemoryStream() ) 
				{
					using ( CryptoStream csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write) )
					{
						using ( StreamWriter swEncrypt = new StreamWriter(csEncrypt) ) 
						{
							swEncrypt.Write(plainText);
						}

						// Read only after the StreamWriter is disposed, because that closes the
						// CryptoStream and flushes the final padded block. Reading earlier would
						// truncate the output.
						encrypted = msEncrypt.ToArray();
					}
				}
			}

			return encrypted;
		}

		private static string DecryptStringFromBytes(byte[] cipherText, byte[] Key, byte[] IV)
		{
			string plaintext = null;

			using (RijndaelManaged rijAlg = new RijndaelManaged()) 
			{
				rijAlg.Key = Key;
				rijAlg.IV = IV;
			
				using ICryptoTransform decryptor = rijAlg.CreateDecryptor(rijAlg.Key, rijAlg.IV);

				using (MemoryStream msDecrypt = new MemoryStream(cipherText)) 
				{
					using (CryptoStream csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read)) 
					{
						using (StreamReader srDecrypt = new StreamReader(csDecrypt)) 
						{
							// Reads the decrypted bytes back as text, which reverses the
							// StreamWriter encoding used in EncryptStringToBytes.
							plaintext = srDecrypt.ReadToEnd();
						}
					}
				}
			}

			return plaintext;
		}
	}
}
