// Stands in for the M2Mqtt client, which NuGet does not serve: only the members that
// MqttDartControllerConnection calls, each handing the MQTT work on to MQTTnet.
using System;
using System.Buffers;
using System.Net.Security;
using System.Threading.Tasks;
using MQTTnet;
using MQTTnet.Protocol;
using uPLibrary.Networking.M2Mqtt.Messages;

namespace uPLibrary.Networking.M2Mqtt
{
    public enum MqttSslProtocols
    {
        None
    }

    /// <summary>
    /// Blocking MQTT client over plain TCP; received publications are raised through
    /// MqttMsgPublishReceived on MQTTnet's receive thread.
    /// </summary>
    public class MqttClient
    {
        private readonly IMqttClient _client = new MqttClientFactory().CreateMqttClient();
        private readonly string _brokerHostName;
        private readonly int _brokerPort;

        public event EventHandler<MqttMsgPublishEventArgs> MqttMsgPublishReceived;

        /// <summary>
        /// Only plain connections are made: the caller asks for no TLS, so the TLS arguments are not used.
        /// </summary>
        public MqttClient(string brokerHostName, int brokerPort, bool secure, MqttSslProtocols sslProtocol,
                          RemoteCertificateValidationCallback userCertificateValidationCallback,
                          LocalCertificateSelectionCallback userCertificateSelectionCallback)
        {
            _brokerHostName = brokerHostName;
            _brokerPort = brokerPort;
            _client.ApplicationMessageReceivedAsync += e =>
            {
                MqttMsgPublishReceived?.Invoke(this, new MqttMsgPublishEventArgs(e.ApplicationMessage.Payload.ToArray()));
                return Task.CompletedTask;
            };
        }

        public bool IsConnected => _client.IsConnected;

        /// <summary>
        /// Throws when the broker cannot be reached or refuses the connection.
        /// </summary>
        public void Connect(string clientId, string username, string password)
        {
            var options = new MqttClientOptionsBuilder()
                .WithTcpServer(_brokerHostName, _brokerPort)
                .WithClientId(clientId)
                .WithCredentials(username, password)
                .Build();
            _client.ConnectAsync(options).GetAwaiter().GetResult();
        }

        public void Subscribe(string[] topics, byte[] qosLevels)
        {
            var options = new MqttClientSubscribeOptionsBuilder();
            for (int i = 0; i < topics.Length; i++)
            {
                options.WithTopicFilter(topics[i], (MqttQualityOfServiceLevel)qosLevels[i]);
            }
            _client.SubscribeAsync(options.Build()).GetAwaiter().GetResult();
        }

        public void Unsubscribe(string[] topics)
        {
            var options = new MqttClientUnsubscribeOptionsBuilder();
            foreach (var topic in topics)
            {
                options.WithTopicFilter(topic);
            }
            _client.UnsubscribeAsync(options.Build()).GetAwaiter().GetResult();
        }

        public void Publish(string topic, byte[] message)
        {
            var publication = new MqttApplicationMessageBuilder().WithTopic(topic).WithPayload(message).Build();
            _client.PublishAsync(publication).GetAwaiter().GetResult();
        }

        public void Disconnect()
        {
            _client.DisconnectAsync().GetAwaiter().GetResult();
        }
    }
}
