namespace Zaltalor.Autofac
{
    using global::Autofac;
    using Zaltalor.Api.Game;
    using Zaltalor.Connection;
    using Zaltalor.Framework.Communication;
    using Zaltalor.Framework.Configuration;
    using Zaltalor.Framework.Engine;
    using Zaltalor.Game.SinglePlayer;

    internal class AutofacModule : Module
    {
        /// <summary>
        /// The MQTT broker the board publishes its hits to.
        /// </summary>
        private const string BrokerHost = "localhost";
        private const int BrokerPort = 1883;

        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<DartCredentialProvider>().As<IDartCredentialProvider>();
            // One connection, shared by the listener and anything else that talks to the board.
            builder.Register(c => new MqttDartControllerConnection(BrokerHost, BrokerPort, c.Resolve<IDartCredentialProvider>()))
                   .As<IDartControllerConnection>()
                   .SingleInstance();
            builder.RegisterType<TorbezaDefaultMatrixValueConverter>().As<IMatrixValueConverter>();
            builder.RegisterType<DartListener>().SingleInstance();
            builder.RegisterType<GameEngine>().SingleInstance();
            builder.RegisterType<Countdown301Info>().As<IGameInfo>();
        }
    }
}
