/*
 * Tries a database login first and turns to directory login only when the database check throws
 * AuthenticationException. For that fallback, the username is split at '@': the part after it is
 * the domain, and the part before it is the account name. A plain false from the database, such as
 * for a wrong password or an unknown user, is returned without trying the directory.
 */
using System;
using PELDEBEX.ServerCluster.Database;
using PELDEBEX.ServerCluster.Entity;

namespace PELDEBEX.ServerCluster.Login
{
	public class PELDEBEXAuthenticator : IAuthenticator
	{
		public bool authenticate(string username, string password, out string message)
		{
            bool retVal = false;
            // When the database call throws, its message is never assigned, so message stays null
            // until the directory check sets it.
            message = null;
            try
            {
                DBAuthenticator dbAuthenticator = new DBAuthenticator();
                retVal = dbAuthenticator.authenticate(username, password, out message);
            }

            catch (AuthenticationException)
            {
                String domain; String temporaryUserName;

                splitUsername(username, out domain, out temporaryUserName);

                ADAuthenticator adAuthenticator = new ADAuthenticator(domain);
                retVal = adAuthenticator.authenticate(temporaryUserName, password, out message);
            }

            return retVal;
		}
        private static void splitUsername(String username, out String domain, out String temporaryUserName)
        {
            // A null or empty username gives an empty domain and an empty account name.
            if (username == null || username == "")
            {
                temporaryUserName = "";
                domain = "";
            }
            else
            {
                // For "abc@xyz", IndexOf gives 3, so the domain takes 7 - 3 - 1 = 3 characters
                // from index 4, which is "xyz".
                domain = username.Substring(username.IndexOf("@") + 1, username.Length - username.IndexOf("@") - 1);
                // For the same input, this takes the first 3 characters, "abc".
                temporaryUserName = username.Substring(0, username.IndexOf("@"));
            }
        }
    }
}
