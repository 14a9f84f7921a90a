/*
 * Base class keeping two observer lists, one for shots and one for joining players. Register and
 * Unregister overloads are chosen by observer type, and each Notify method calls every registered
 * observer in registration order.
 */
using Zaltalor.Api;
using Zaltalor.Api.Game;
using System.Collections.Generic;

namespace Zaltalor.Framework
{
    public abstract class DartObservable
    {
        readonly List<IShotObserver> _shotObservers = new List<IShotObserver>();
        readonly List<IPlayerObserver> _playerObservers = new List<IPlayerObserver>();

        public void NotifyShotObservers(Shot shot)
        {
            // An observer registered twice is called twice, and one Unregister removes a single
            // entry; changing the list from inside a callback makes List.ForEach throw
            // InvalidOperationException.
            _shotObservers.ForEach(observer => observer.ShotReceived(shot));
        }

        public void Register(IShotObserver shotObserver)
        {
            _shotObservers.Add(shotObserver);
        }

        public void Unregister(IShotObserver shotObserver)
        {
            _shotObservers.Remove(shotObserver);
        }

        public void NotifyPlayerObservers(PlayerEntry player)
        {
            _playerObservers.ForEach(observer => observer.PlayerJoined(player));
        }

        public void Register(IPlayerObserver playerObserver)
        {
            _playerObservers.Add(playerObserver);
        }

        public void Unregister(IPlayerObserver playerObserver)
        {
            _playerObservers.Remove(playerObserver);
        }
    }
}
