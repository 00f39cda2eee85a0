using System;
using System.Security.Cryptography;
using System.Text;

namespace PELDEBEX.Library.Common
{
	public class Encryption
	{
		// one-way: the stored password is only ever compared with this value
		public static String EncryptRegistry(String text)
		{
			return Convert.ToBase64String(SHA256.HashData(Encoding.UTF8.GetBytes(text)));
		}
	}
}
