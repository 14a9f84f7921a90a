/*
 * Defines a shot publisher: a connect that reports success as a bool, and a shot send.
 */
using Zaltalor.Api;
using Zaltalor.Framework.Communication;
using Zaltalor.Framework.UI;
using System.Threading.Tasks;

namespace Zaltalor.Framework.Engine
{
    public interface IDartPublisher
    {
        void PublishShot(Shot shot);
        Task<bool> Connect();
    }
}
