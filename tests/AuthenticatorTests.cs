/*
 * Tests the two authenticators against a fresh temporary SQLite database built from schema.sql
 * plus a corp.local accounts file. xUnit runs the constructor before each test, so each test sees
 * alice with a hashed local password and bob with a NULL password.
 */
using System;
using System.IO;
using Microsoft.Data.Sqlite;
using Xunit;

using PELDEBEX.Library.Common;
using PELDEBEX.ServerCluster.Database;
using PELDEBEX.ServerCluster.Login;

namespace Security.Tests
{
	public class AuthenticatorTests
	{
		public AuthenticatorTests()
		{
			// A new GUID-named file keeps runs apart; it must be set before Execute, which opens
			// this connection string.
			Registry.DefaultDatabase = "Data Source=" + Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");
			Execute(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "schema.sql")));
			// Stored as the EncryptRegistry hash, not plain text.
			Execute("INSERT INTO User (EmailAddress, Password) VALUES (@p0, @p1)", "alice@example.com", Encryption.EncryptRegistry("s3cret"));
			Execute("INSERT INTO User (EmailAddress, Password) VALUES (@p0, NULL)", "bob@corp.local");
			// Written to the working folder, where ADAuth reads accounts for domain corp.local.
			File.WriteAllText("corp.local.users", "bob:domainpw:guid-1:Bob\n");
		}

		private static void Execute(String sql, params Object[] values)
		{
			using (SqliteConnection connection = new SqliteConnection(Registry.DefaultDatabase))
			{
				connection.Open();
				SqliteCommand command = connection.CreateCommand();
				command.CommandText = sql;
				// Each value binds by position to @p0, @p1 and so on.
				for (int i = 0; i < values.Length; i++) command.Parameters.AddWithValue("@p" + i, values[i]);
				command.ExecuteNonQuery();
			}
		}

		[Fact]
		public void DBAuthenticatorChecksPasswordAgainstDatabase()
		{
			DBAuthenticator authenticator = new DBAuthenticator();
			String message;
			Assert.True(authenticator.authenticate("alice@example.com", "s3cret", out message));
			Assert.False(authenticator.authenticate("alice@example.com", "wrong", out message));
			Assert.Equal("Incorrect Password", message);
			Assert.False(authenticator.authenticate("nobody@example.com", "s3cret", out message));
			Assert.Equal("Could Not Find User Locally", message);
			// With a NULL stored password, this check throws rather than returning false.
			Assert.Throws<AuthenticationException>(() => authenticator.authenticate("bob@corp.local", "domainpw", out message));
		}

		[Fact]
		public void PELDEBEXAuthenticatorAsksDomainWhenUserHasNoPassword()
		{
			PELDEBEXAuthenticator authenticator = new PELDEBEXAuthenticator();
			String message;
			Assert.True(authenticator.authenticate("bob@corp.local", "domainpw", out message));
			Assert.Equal("AD Authenticated", message);
			Assert.False(authenticator.authenticate("bob@corp.local", "wrong", out message));
			Assert.True(authenticator.authenticate("alice@example.com", "s3cret", out message));
		}
	}
}
