/*
 * Holds a device id, username and password in a read-only credential object that implements
 * IDartCredentials. A provider builds and returns a new instance on each call.
 */
namespace Zaltalor.Connection
{
    using Zaltalor.Framework.Communication;
    using System;

    public class DartCredential : IDartCredentials
    {
        public Guid DeviceId { get; }

        public string Username { get; }

        public string Password { get; }

        /// <summary>
        /// Values are stored as given, with no null or empty check.
        /// </summary>
        public DartCredential(Guid deviceId, string username, string password)
        {
            DeviceId = deviceId;
            Username = username;
            Password = password;
        }
    }

    internal class DartCredentialProvider : IDartCredentialProvider
    {
        public IDartCredentials GetCredentials()
        {
            return new DartCredential(Guid.Empty, "YOUR_USERNAME", "YOUR_PASSWORD");
        }
    }
}
