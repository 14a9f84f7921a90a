using System.Net;
using System.Text;
using System.Threading.Tasks;
using MQTTnet;
using MQTTnet.Server;
using Xunit;

namespace Zaltalor.Tests
{
    /// <summary>
    /// One MQTT broker on this machine for every test in the "Broker" collection.
    /// </summary>
    public sealed class BrokerFixture : IAsyncLifetime
    {
        public const string Host = "localhost";
        public const int Port = 1883;

        private readonly MqttServer _server = new MqttServerFactory().CreateMqttServer(new MqttServerOptionsBuilder()
            .WithDefaultEndpoint()
            .WithDefaultEndpointBoundIPAddress(IPAddress.Loopback)
            .WithDefaultEndpointBoundIPV6Address(IPAddress.IPv6Loopback)
            .WithDefaultEndpointPort(Port)
            .Build());

        public Task InitializeAsync() => _server.StartAsync();

        public Task DisposeAsync() => _server.StopAsync();

        /// <summary>
        /// Publishes the payloads in order as the board would, from a client of its own.
        /// </summary>
        public async Task PublishAsync(string topic, params string[] payloads)
        {
            using (var client = new MqttClientFactory().CreateMqttClient())
            {
                await client.ConnectAsync(new MqttClientOptionsBuilder().WithTcpServer(Host, Port).Build());
                foreach (var payload in payloads)
                {
                    await client.PublishAsync(new MqttApplicationMessageBuilder().WithTopic(topic).WithPayload(Encoding.ASCII.GetBytes(payload)).Build());
                }
                await client.DisconnectAsync();
            }
        }
    }

    [CollectionDefinition("Broker")]
    public class BrokerCollection : ICollectionFixture<BrokerFixture>
    {
    }
}
