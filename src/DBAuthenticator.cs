/*
 * Checks a login against the default database. The username is looked up as an email address, and
 * the given password is encrypted with Encryption.EncryptRegistry and compared with the stored
 * encrypted value.
 */
using System;

using PELDEBEX.Library.Common;
using PELDEBEX.ServerCluster.Database;
using PELDEBEX.ServerCluster.Entity;

namespace PELDEBEX.ServerCluster.Login
{
	public class DBAuthenticator : IAuthenticator
	{
		public bool authenticate(string username, string password, out string message)
        {
			// password is encrypted in DB
			
			message = String.Empty;
			// The using block disposes the database access on every return and on the throw.
			using (Access dba = Access.NewAccess(Registry.DefaultDatabase))
			
			{
				UserShort us = UserOps.UserFromEmailAddress(dba, username);

                // An unknown user returns false rather than throwing, so the caller does not fall
                // back to directory login.
                if (us == null)
                {
                    message = "Could Not Find User Locally";
                    return false;
                }

                String fromDb = EntityDao<User>.Read(dba, us.Id).Password;
				if (fromDb == null) throw new AuthenticationException("dba.password == null");
				
				String toCompare = Encryption.EncryptRegistry(password);
				
				// The comparison is an exact, case-sensitive string match, and message stays empty
				// on success.
				if (toCompare.Equals(fromDb)) return true;
				
				message = "Incorrect Password";
				return false;
			}
		}
	}
}
