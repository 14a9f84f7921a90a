using System;
using System.Threading.Tasks;
using Xunit;
using Zaltalor.Api;
using Zaltalor.Connection;
using Zaltalor.Framework.Communication;
using Zaltalor.Framework.Configuration;
using Zaltalor.Framework.Engine;

namespace Zaltalor.Tests
{
    [Collection("Broker")]
    public class BoardOverMqttTests
    {
        private readonly BrokerFixture _broker;

        public BoardOverMqttTests(BrokerFixture broker)
        {
            _broker = broker;
        }

        private class ShotCatcher : IShotObserver
        {
            private readonly TaskCompletionSource<Shot> _shot = new TaskCompletionSource<Shot>();

            public void ShotReceived(Shot shot) => _shot.TrySetResult(shot);

            public Task<Shot> Shot => _shot.Task.WaitAsync(TimeSpan.FromSeconds(10));
        }

        [Fact]
        public async Task BoardHitReachesTheListenersObserver()
        {
            var connection = new MqttDartControllerConnection(BrokerFixture.Host, BrokerFixture.Port, new DartCredentialProvider());
            var listener = new DartListener(connection, new TorbezaDefaultMatrixValueConverter());
            var catcher = new ShotCatcher();
            listener.Register(catcher);
            await listener.ConnectAsync();

            await _broker.PublishAsync("zaltalor/shot/board-1",
                "{\"dartboardId\":\"board-1\",\"matrixId\":\"torbeza-default\",\"type\":0,\"x\":6,\"y\":7}");

            Assert.Equal("Triple 20", (await catcher.Shot).Text);
            await connection.DisconnectAsync();
        }

        [Fact]
        public async Task PublishedTestShotReachesTheListenerOnTheSameConnection()
        {
            var connection = new MqttDartControllerConnection(BrokerFixture.Host, BrokerFixture.Port, new DartCredentialProvider());
            var listener = new DartListener(connection, new TorbezaDefaultMatrixValueConverter());
            var publisher = new DartPublisher(connection);
            var catcher = new ShotCatcher();
            listener.Register(catcher);

            Assert.True(await publisher.Connect());
            publisher.PublishShot(new Shot(20, 3));

            Assert.Equal("Triple 20", (await catcher.Shot).Text);
            await connection.DisconnectAsync();
        }

        [Fact]
        public async Task PublisherConnectFailsWhenNothingListens()
        {
            var connection = new MqttDartControllerConnection(BrokerFixture.Host, 1, new DartCredentialProvider());

            Assert.False(await new DartPublisher(connection).Connect());
        }
    }
}
