/*
 * Exception that DBAuthenticator throws when a user's stored password is null;
 * PELDEBEXAuthenticator catches it to switch to directory login.
 */
using System;
using System.Runtime.Serialization;

namespace PELDEBEX.ServerCluster.Login
{
	/// <summary>
	/// The Serializable attribute and the (info, context) constructor let this exception be
	/// serialized and rebuilt.
	/// </summary>
	[Serializable]
	public class AuthenticationException : ApplicationException, ISerializable 
	{
		public AuthenticationException()
		{}
		
		public AuthenticationException(String message) : base(message)
		{}
		
		public AuthenticationException(String message, Exception inner) : base(message, inner) 
		{}
		
		public AuthenticationException(SerializationInfo info, StreamingContext context) : base(info, context) 
		{}
	}
}
