// Stand-in for the domain's Active Directory, which doesn't run here. A domain's accounts are read from
// the file <domain>.users in the working folder, one "user:password:guid:name" a line.
using System;
using System.IO;

namespace PELDEBEX.Library.ActiveDirectory
{
	public class ADAuth
	{
		public bool isAuthenticated(String domain, String username, String password, ref String guid, ref String name)
		{
			String file = domain + ".users";
			if (!File.Exists(file)) return false;
			foreach (String line in File.ReadAllLines(file))
			{
				String[] fields = line.Split(':');
				if (fields.Length == 4 && fields[0] == username && fields[1] == password)
				{
					guid = fields[2];
					name = fields[3];
					return true;
				}
			}
			return false;
		}
	}
}
