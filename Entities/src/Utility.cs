using System;
using System.Text;

namespace System.Entity
{
	public partial class General
	{
		/// <summary>
		/// Helpers the entities share; User.General stores a password through MD5.Encrypt.
		/// </summary>
		public static class Utility
		{
			public class MD5
			{
				/// <summary>The 32-character upper-case hex MD5 of the text's UTF-8 bytes.</summary>
				public static string Hash(string text)
				{
					using (System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create())
					{
						byte[] digest = md5.ComputeHash(Encoding.UTF8.GetBytes(text ?? string.Empty));
						StringBuilder hex = new StringBuilder(32);
						foreach (byte b in digest) hex.Append(b.ToString("X2"));
						return hex.ToString();
					}
				}

				public string Encrypt(ref string text)
				{
					text = Hash(text);
					return text;
				}
			}
		}
	}
}
