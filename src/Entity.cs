/*
 * Entity types for a user row keyed by Id, with password.
 */
using System;

namespace PELDEBEX.ServerCluster.Entity
{
	public class UserShort
	{
		public long Id { get; set; }
	}

	public class User : UserShort
	{
		public String Password { get; set; }
	}
}
