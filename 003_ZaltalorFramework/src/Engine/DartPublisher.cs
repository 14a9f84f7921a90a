/*
 * Sends shots over the controller connection as "Testmatrix" messages, which the converter's test
 * path turns back into shots. Connect reports success as a bool, while PublishShot starts the send
 * without returning anything to wait on.
 */
using Zaltalor.Api;
using Zaltalor.Framework.Communication;
using Zaltalor.Framework.Configuration;
using Newtonsoft.Json;
using System;
using System.Diagnostics;
using System.Threading.Tasks;

namespace Zaltalor.Framework.Engine
{
    public class DartPublisher : DartObservable, IDartPublisher
    {
        private readonly IDartControllerConnection _connection;

        public DartPublisher(IDartControllerConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// Any connect failure is caught, written to debug output and reported as false rather than
        /// thrown.
        /// </summary>
        public async Task<bool> Connect()
        {
            try
            {
                await _connection.ConnectAsync();
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Being async void, callers cannot await it or see its errors, which are only written to
        /// debug output.
        /// </summary>
        public async void PublishShot(Shot shot)
        {
            try
            {
                // MatrixId "Testmatrix" selects the converter path that reads SpecialData, so X
                // and Y stay zero; DartboardId names the topic the MQTT connection publishes to.
                ZaltalorMessage message = new ZaltalorMessage
                {
                    DartboardId = "Testmatrix",
                    MatrixId = "Testmatrix",
                    SpecialData = JsonConvert.SerializeObject(shot),
                    Type = ZaltalorMessageType.Shot,
                    X = 0,
                    Y = 0
                };

                await _connection?.Send(message);
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message);
            }
        }

    }
}
