/*
 * Runs the board path against the shared test broker. JSON hit messages published on a shot topic
 * reach a DartListener, which turns them into Shot objects with its matrix converter and passes
 * them to each registered observer: either a catcher that keeps the first shot or the game running
 * in the engine. A connect to a port with no broker must report failure.
 */
using System;
using System.Threading.Tasks;
using Autofac;
using Xunit;
using Zaltalor.Api;
using Zaltalor.Api.Game;
using Zaltalor.Autofac;
using Zaltalor.Connection;
using Zaltalor.Framework.Communication;
using Zaltalor.Framework.Configuration;
using Zaltalor.Framework.Engine;

namespace Zaltalor.Tests
{
    /// <summary>
    /// The Broker collection gives these tests the one fixture broker on localhost 1883, which is
    /// also the app's broker address, and xUnit runs tests of one collection one after another.
    /// </summary>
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

            /// <summary>
            /// TrySetResult keeps only the first shot, so any later ones are dropped.
            /// </summary>
            public void ShotReceived(Shot shot) => _shot.TrySetResult(shot);

            /// <summary>
            /// Each read waits up to ten seconds, so a shot that never arrives fails the test
            /// instead of hanging it.
            /// </summary>
            public Task<Shot> Shot => _shot.Task.WaitAsync(TimeSpan.FromSeconds(10));
        }

        /// <summary>
        /// Another board's layout: the grid's column is the score and its row the multiplier.
        /// </summary>
        private class ColumnRowMatrixValueConverter : IMatrixValueConverter
        {
            public string MatrixId => "column-row";

            public MatrixSegment GetSegment(ZaltalorMessage message) => new MatrixSegment((short)message.X, (short)message.Y, (short)message.X, (short)message.Y);

            /// <summary>
            /// Column X is the score and row Y the multiplier, so x 17, y 2 becomes Shot(17, 2),
            /// read as Double 17.
            /// </summary>
            public Shot GetShot(ZaltalorMessage message) => new Shot((short)message.X, (short)message.Y);
        }

        [Fact]
        public async Task BoardHitsReachTheGameRunningInTheEngine()
        {
            var container = Dependencies.ConfigureDependencies();
            var engine = container.Resolve<GameEngine>();
            var info = container.Resolve<IGameInfo>();
            var player = new PlayerEntry(new Player { Id = Guid.NewGuid(), Name = "Anna" });
            engine.PlayerJoined(player);
            engine.RunGame(info.GetGameInstance(info.GetGameConfigurator().GetConfiguration()));
            var listener = container.Resolve<DartListener>();
            // The running game is itself the observer here, so no page stands between board and
            // game.
            listener.Register(engine.Game);
            var scored = new TaskCompletionSource<int>();
            player.PropertyChanged += (sender, e) => scored.TrySetResult(player.Score);
            await listener.ConnectAsync();

            const string triple20 = "{\"dartboardId\":\"board-1\",\"matrixId\":\"torbeza-default\",\"type\":0,\"x\":6,\"y\":7}";
            // In the torbeza layout x 6, y 7 is triple 20. As in the countdown tests, a fourth
            // shot closes the turn, so 301 minus 180 leaves 121.
            await _broker.PublishAsync("zaltalor/shot/board-1", triple20, triple20, triple20, triple20);

            Assert.Equal(121, await scored.Task.WaitAsync(TimeSpan.FromSeconds(10)));
            await container.Resolve<IDartControllerConnection>().DisconnectAsync();
        }

        [Fact]
        public async Task PublishedTestShotReachesTheListenerOnTheSameConnection()
        {
            var connection = new MqttDartControllerConnection(BrokerFixture.Host, BrokerFixture.Port, new DartCredentialProvider());
            var listener = new DartListener(connection, new TorbezaDefaultMatrixValueConverter());
            // Listener and publisher share one connection, so the published shot must come back
            // through the broker to the same client.
            var publisher = new DartPublisher(connection);
            var catcher = new ShotCatcher();
            listener.Register(catcher);

            Assert.True(await publisher.Connect());
            publisher.PublishShot(new Shot(20, 3));

            Assert.Equal("Triple 20", (await catcher.Shot).Text);
            await connection.DisconnectAsync();
            connection.Dispose();
        }

        [Fact]
        public async Task ListenerReadsShotsWithTheConverterItIsGiven()
        {
            var connection = new MqttDartControllerConnection(BrokerFixture.Host, BrokerFixture.Port, new DartCredentialProvider());
            // The listener reads grid positions with whichever converter it is given.
            var listener = new DartListener(connection, new ColumnRowMatrixValueConverter());
            var catcher = new ShotCatcher();
            listener.Register(catcher);
            await listener.ConnectAsync();

            await _broker.PublishAsync("zaltalor/shot/board-2", "{\"dartboardId\":\"board-2\",\"matrixId\":\"column-row\",\"type\":0,\"x\":17,\"y\":2}");

            Assert.Equal("Double 17", (await catcher.Shot).Text);
            await connection.DisconnectAsync();
        }

        [Fact]
        public async Task PublisherConnectFailsWhenNothingListens()
        {
            // Nothing listens on port 1, so Connect must answer false.
            var connection = new MqttDartControllerConnection(BrokerFixture.Host, 1, new DartCredentialProvider());

            Assert.False(await new DartPublisher(connection).Connect());
            connection.Dispose();
        }
    }
}
