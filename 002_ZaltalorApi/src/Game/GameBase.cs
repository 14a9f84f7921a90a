/*
 * Models a shot-driven game as an abstract base whose subclasses supply scoring, rounds and
 * events. Shots arrive through ShotReceived and reach the subclass's NewShot only between Start
 * and Stop, which toggle AcceptShot. InitializeNewRound records the active player before calling
 * the subclass hook. Restart rebuilds the game with Create and then reopens it with Start.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Zaltalor.Api.Game
{
    public abstract class GameBase : IGame, IShotObserver, IDisposable
    {
        public bool AcceptShot = false;
        public int ShotCounter = 0;

        public PlayerEntry ActivePlayer { get; private set; }
        public IEnumerable<PlayerEntry> Players { get; set; }
        public List<PlayerEntry> PlayerEntries = new List<PlayerEntry>();

        private bool disposed = false;

        public abstract int InitialScore { get; }

        public void Start()
        {
            AcceptShot = true;
        }

        public void Stop()
        {
            AcceptShot = false;
            ShotCounter = 0;
        }

        public abstract void Pause();

        public void ShotReceived(Shot shot)
        {
            // Incremented before the AcceptShot check, so it counts every shot seen since the last
            // Stop, including ignored ones.
            ShotCounter++;

            if (AcceptShot)
                NewShot(shot);

        }

        public abstract void NewShot(Shot shot);

        public void InitializeNewRound(PlayerEntry player)
        {
            // Assigned before the hook runs so that OnInitializeNewRound can read the new
            // ActivePlayer.
            ActivePlayer = player;
            OnInitializeNewRound();
        }

        public abstract void AbortRound();

        protected abstract void OnInitializeNewRound();

        public abstract event RoundEndedEventHandler RoundEnded;

        public abstract event GameEndedEventHandler GameEnded;

        public abstract event GameWinEventHandler GameWin;

        public abstract void Create();

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // The flag turns repeated Dispose calls, whether explicit or from the finalizer, into
            // no-ops.
            if (!disposed)
            {
                disposed = true;
            }
        }

        ~GameBase()
        {
            Dispose(false);
        }

        public virtual void Restart()
        {
            // Create runs first, so shots are accepted only once the game has been rebuilt.
            Create();
            Start();
        }

        public virtual void Destroy()
        {
            Dispose();
        }
    }
}
