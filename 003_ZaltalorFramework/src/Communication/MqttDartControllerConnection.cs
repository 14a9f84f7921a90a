/*
 * Links the framework to an MQTT broker through the M2Mqtt client, exchanging ZaltalorMessage
 * values as ASCII-encoded JSON. ConnectAsync fetches credentials, connects with a fresh client id,
 * attaches the publish handler and subscribes to the wildcard shot topic. Each publish that
 * arrives is decoded and raised through MessageReceived. Send encodes a message the same way and
 * publishes it under its DartboardId. The _shotTopic field, set on connect, is the state shared
 * with Disconnect, which unsubscribes from it; DisconnectAsync and Dispose both end in that
 * helper.
 */
using Newtonsoft.Json;
using System;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading.Tasks;
using uPLibrary.Networking.M2Mqtt;
using uPLibrary.Networking.M2Mqtt.Messages;

namespace Zaltalor.Framework.Communication
{
    public class MqttDartControllerConnection : IDartControllerConnection, IDisposable
    {
        /// <summary>
        /// Null until ConnectAsync formats it; Disconnect reads it only while connected, which is
        /// after it has been set.
        /// </summary>
        private string _shotTopic;
        /// <summary>
        /// The {0} slot takes a board id or the "+" wildcard, for example "b1" gives
        /// "zaltalor/shot/b1".
        /// </summary>
        private readonly string _shotTopicFormat = "zaltalor/shot/{0}";
        public event EventHandler<ZaltalorMessage> MessageReceived;
        private MqttClient _client;
        private readonly IDartCredentialProvider _credentialProvider;

        public MqttDartControllerConnection(string hostname, int port, IDartCredentialProvider credentialProvider)
        {
            // Only builds the client; nothing is connected or subscribed until ConnectAsync runs.
            _client = new MqttClient(hostname, port, false, MqttSslProtocols.None, OnCertificateValidation, OnCertificationSelection);
            _credentialProvider = credentialProvider;
        }

        private bool OnCertificateValidation(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            return false;
        }

        private X509Certificate OnCertificationSelection(object sender,
                                                         string targetHost,
                                                         X509CertificateCollection localCertificates,
                                                         X509Certificate remoteCertificate,
                                                         string[] acceptableIssuers)
        {
            return null;
        }

        private void _client_MqttMsgPublishReceived(object sender, MqttMsgPublishEventArgs e)
        {
            // Decoded as ASCII to match Send; a payload that is not valid JSON for ZaltalorMessage
            // makes DeserializeObject throw before any subscriber is called.
            ZaltalorMessage message = JsonConvert.DeserializeObject<ZaltalorMessage>(Encoding.ASCII.GetString(e.Message));
            MessageReceived?.Invoke(this, message);
        }

        private void FormatShotTopic(Guid deviceId)
        {
            FormatShotTopic(deviceId.ToString());
        }

        /// <summary>
        /// Overwrites the shared topic, so a later call changes what the next Unsubscribe removes.
        /// </summary>
        private void FormatShotTopic(string deviceString)
        {
            _shotTopic = string.Format(_shotTopicFormat, deviceString);
        }

        public async Task Send(ZaltalorMessage message)
        {
            // The M2Mqtt calls are synchronous, so they are wrapped in Task.Run; a null
            // DartboardId formats as empty, giving the topic "zaltalor/shot/".
            await Task.Run(() =>
            {
                var json = JsonConvert.SerializeObject(message);
                var data = Encoding.ASCII.GetBytes(json);
                // Publishes to the message's own board topic, which the "zaltalor/shot/+"
                // subscription matches.
                _client.Publish(string.Format(_shotTopicFormat, message.DartboardId), data);
            });
        }

        public async Task ConnectAsync()
        {
            await Task.Run(() =>
            {
                // Tearing down an existing session first also detaches the handler, so the +=
                // below never attaches it twice.
                if (_client.IsConnected)
                {
                    Disconnect();
                }
                var credentials = _credentialProvider.GetCredentials();
                // A new random client id is used on every connect, and credentials are read from
                // the provider each time, so changed credentials take effect on the next connect.
                _client.Connect(Guid.NewGuid().ToString(), credentials.Username, credentials.Password);
                // The handler is attached before subscribing, so no message arrives without it.
                _client.MqttMsgPublishReceived += _client_MqttMsgPublishReceived;
                // "+" is the single-level wildcard, giving "zaltalor/shot/+" so every board is
                // heard.
                FormatShotTopic("+");
                // At-most-once delivery: the broker does not redeliver a shot lost on the way.
                _client.Subscribe(new[] { _shotTopic }, new byte[] { MqttMsgBase.QOS_LEVEL_AT_MOST_ONCE });
            });
        }

        public async Task DisconnectAsync()
        {
            await Task.Run(() =>
            {
                Disconnect();
            });
        }

        #region IDisposable Support
        /// <summary>
        /// Set by the first Dispose so later calls do nothing.
        /// </summary>
        private bool disposedValue = false;

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    Disconnect();
                }
                disposedValue = true;
            }
        }

        /// <summary>
        /// Detaches the handler; unsubscribes and closes the client only while it is connected.
        /// </summary>
        private void Disconnect()
        {
            // Removing a handler that was never attached has no effect, so this runs before the
            // connection check.
            _client.MqttMsgPublishReceived -= _client_MqttMsgPublishReceived;
            if (_client.IsConnected)
            {
                _client.Unsubscribe(new[] { _shotTopic });
                _client.Disconnect();
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }
        #endregion
    }
}
