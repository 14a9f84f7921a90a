using Zaltalor.Framework.Communication;
using System;

namespace Zaltalor.Framework.Engine
{
    using System.Threading.Tasks;
    using Zaltalor.Framework.Configuration;

    /// <summary>
    /// Turns every message from the connection into a shot and passes it to shot observers.
    /// </summary>
    public class DartListener : DartObservable
    {
        private IMatrixValueConverter _matrixConverter;
        private readonly IDartControllerConnection _connection;

        public DartListener(IDartControllerConnection connection, IMatrixValueConverter converter)
        {
            _matrixConverter = converter;
            _connection = connection;
            // Subscribed once here and never detached, so the connection keeps this listener
            // alive.
            _connection.MessageReceived += Connection_MessageReceived;
        }

        private void Connection_MessageReceived(object sender, ZaltalorMessage e)
        {
            // Throws for a message the converter rejects, such as a foreign matrix id or a non-shot
            // message; that exception reaches the connection's event caller.
            NotifyShotObservers(_matrixConverter.GetShot(e));
        }

        public async Task ConnectAsync()
        {
            await _connection.ConnectAsync();
        }
    }
}
