/*
 * Checks a username and password against the directory domain given at construction by passing
 * them to ADAuth and returning its result.
 */
using System;

using PELDEBEX.Library.ActiveDirectory;
using PELDEBEX.ServerCluster.Database;

namespace PELDEBEX.ServerCluster.Login
{
	public class ADAuthenticator : IAuthenticator
	{
		private string domain;
		
		public ADAuthenticator(string domainName)
		{
			this.domain = domainName;
		}

		public bool authenticate(string username, string password, out string message)
		{
            message = String.Empty;
            // isAuthenticated needs these ref arguments; the values it writes back are not used
            // here.
            String guid = String.Empty;
            String name = String.Empty;

            ADAuth auth = new ADAuth();
            bool retVal = auth.isAuthenticated(this.domain, username, password, ref guid, ref name);
            message = "AD Authenticated";
            return retVal;
        }
	}
}
