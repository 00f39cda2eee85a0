/*
 * Declares a credential check that returns success plus an explanatory message.
 */
namespace PELDEBEX.ServerCluster.Login
{
    public interface IAuthenticator
    {
        /// <summary>
        /// Implementations must assign message on every return path, success or failure.
        /// </summary>
        bool authenticate(string username, string password, out string message);
    }
}
