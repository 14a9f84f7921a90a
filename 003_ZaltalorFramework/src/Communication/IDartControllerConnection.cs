/*
 * Abstracts a controller link that connects, disconnects, sends messages and raises
 * MessageReceived for incoming ones.
 */
using System;
using System.Threading.Tasks;

namespace Zaltalor.Framework.Communication
{
    public interface IDartControllerConnection
    {
        event EventHandler<ZaltalorMessage> MessageReceived;

        Task ConnectAsync();
        Task DisconnectAsync();
        Task Send(ZaltalorMessage message);
    }
}
