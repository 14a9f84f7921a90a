/*
 * Defines the contract a game instance exposes: start, stop, restart, create and destroy calls,
 * the player roster with its active player, round setup and events for round end, game end and a
 * win. Shots arrive through the inherited observer method.
 */
namespace Zaltalor.Api.Game
{
    using System;
    using System.Collections.Generic;

    public delegate void GameEndedEventHandler(object sender, EventArgs e);

    public delegate void GameWinEventHandler(object sender, EventArgs e);

    public interface IGame : IShotObserver, IDisposable
    {
        int InitialScore { get; }
        PlayerEntry ActivePlayer { get; }
        /// <summary>
        /// Players alone has a setter, so the roster can be assigned from outside the game.
        /// </summary>
        IEnumerable<PlayerEntry> Players { get; set; }

        void Start();

        void Stop();

        void Restart();

        void Create();

        void Destroy();

        void InitializeNewRound(PlayerEntry player);

        event RoundEndedEventHandler RoundEnded;

        event GameEndedEventHandler GameEnded;

        event GameWinEventHandler GameWin;
    }
}
