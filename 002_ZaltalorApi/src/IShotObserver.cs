/*
 * Callback contract for receiving a Shot; every IGame inherits it.
 */
namespace Zaltalor.Api
{
    public interface IShotObserver
    {
        void ShotReceived(Shot shot);
    }
}
