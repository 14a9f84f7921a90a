/*
 * Collects joining players as a player observer and hands them to an IGame in RunGame. It then
 * passes the turn to the next player each time the game raises RoundEnded. The ActivePlayer setter
 * moves the IsActive flag from the old entry to the new one. GameWin and GameEnded from the game,
 * as well as EndGame, are all forwarded as this engine's GameEnded event; EndGame also detaches
 * the handlers from the game.
 */
using Zaltalor.Api.Game;
using Zaltalor.Framework.UI;
using System;
using System.Collections.ObjectModel;

namespace Zaltalor.Framework.Engine
{
    public class GameEngine : ViewModelBase, IPlayerObserver
    {
        private PlayerEntry _activePlayer;
        public IGame Game { get; private set; }
        public event EventHandler GameEnded;

        public PlayerEntry ActivePlayer
        {
            get => _activePlayer;
            private set
            {
                // Clearing the old flag first means that assigning the same player again still
                // leaves it active, because it is set true again below.
                if (_activePlayer != null)
                {
                    _activePlayer.IsActive = false;
                }

                ChangeProperty(value, ref _activePlayer);
                if (_activePlayer != null)
                {
                    _activePlayer.IsActive = true;
                }
            }
        }

        public ObservableCollection<PlayerEntry> PlayerList { get; } = new ObservableCollection<PlayerEntry>();

        public void PlayerJoined(PlayerEntry player)
        {
           PlayerList.Add(player);
        }

        public void RunGame(IGame game)
        {
            // With no players nothing happens: no game is stored and no handlers are attached.
            if (PlayerList.Count > 0)
            {
                Game = game;
                Game.Players = PlayerList;
                Game.Create();
                Game.GameEnded += Game_GameEnded;
                Game.GameWin += Game_GameWin;
                Game.RoundEnded += Game_RoundEnded;

                // Every player is deactivated and reset to the game's InitialScore before the
                // first entry becomes active.
                foreach (PlayerEntry entry in PlayerList)
                {
                    entry.IsActive = false;
                    entry.Score = game.InitialScore;
                }

                ActivePlayer = PlayerList[0];
                Game.InitializeNewRound(ActivePlayer);
                Game.Start();
            }
        }

        /// <summary>
        /// Restarts the game passed in, not the stored Game, and opens a round for the current
        /// ActivePlayer; this method itself neither moves the turn nor touches scores.
        /// </summary>
        public void RestartGame(IGame game)
        {
            game.Restart();
            game.InitializeNewRound(ActivePlayer);
        }

        public void EndGame()
        {
            // Cleared before the null check, so the last player's flag drops even when no game is
            // running.
            ActivePlayer = null;
            if (Game == null)
            {
                return;
            }
            Game.GameEnded -= Game_GameEnded;
            Game.GameWin -= Game_GameWin;
            Game.RoundEnded -= Game_RoundEnded;
            Game = null;
            OnGameEnded();
        }

        private void NextPlayer()
        {
            // Wraps around: with three players at index 2, 3 % 3 gives 0. If ActivePlayer is not
            // in the list, IndexOf gives -1 and the first player is chosen.
            int index = PlayerList.IndexOf(ActivePlayer);
            index++;
            index %= PlayerList.Count;
            ActivePlayer = PlayerList[index];
        }

        private void Game_RoundEnded(object sender, EventArgs e)
        {
            NextPlayer();
            Game.InitializeNewRound(ActivePlayer);
            Game.Start();
        }

        private void Game_GameWin(object sender, EventArgs e)
        {
            OnGameEnded();
        }

        private void Game_GameEnded(object sender, EventArgs e)
        {
            OnGameEnded();
        }

        private void OnGameEnded()
        {
            GameEnded?.Invoke(this, EventArgs.Empty);
        }
    }
}
