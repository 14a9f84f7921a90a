// Stands in for the M2Mqtt client's message types, which NuGet does not serve: only what
// MqttDartControllerConnection uses.
using System;

namespace uPLibrary.Networking.M2Mqtt.Messages
{
    public static class MqttMsgBase
    {
        public const byte QOS_LEVEL_AT_MOST_ONCE = 0x00;
    }

    /// <summary>
    /// A received publication; Message holds its payload bytes.
    /// </summary>
    public class MqttMsgPublishEventArgs : EventArgs
    {
        public MqttMsgPublishEventArgs(byte[] message)
        {
            Message = message;
        }

        public byte[] Message { get; }
    }
}
