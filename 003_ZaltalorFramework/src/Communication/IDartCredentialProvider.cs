/*
 * Supplies a set of credentials on request: a device id, a user name and a password.
 */
using System;

namespace Zaltalor.Framework.Communication
{
    public interface IDartCredentialProvider
    {
        IDartCredentials GetCredentials();
    }

    public interface IDartCredentials
    {
        Guid DeviceId { get; }
        string Username { get; }
        string Password { get; }
    }
}
