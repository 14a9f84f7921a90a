/*
 * Checks the two view models behind the game selection page: adding a named player and choosing a
 * game.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Xunit;
using Zaltalor.Api.Game;
using Zaltalor.Game.SinglePlayer;
using Zaltalor.Pages;

namespace Zaltalor.Tests
{
    public class PageViewModelTests
    {
        [Fact]
        public void AddPlayerCommandReportsANamedPlayer()
        {
            var newPlayer = new NewPlayerViewModel(3);
            var joined = new List<Player>();
            newPlayer.PlayerJoined += (sender, player) => joined.Add(player);

            // The number passed in becomes the default name; the page passes one more than the
            // count of joined players.
            Assert.Equal("New Player 3", newPlayer.Name);

            newPlayer.Name = "  ";
            // A name of only spaces raises no PlayerJoined.
            newPlayer.AddPlayerCommand.Execute(null);
            Assert.Empty(joined);

            newPlayer.Name = "Anna";
            newPlayer.AddPlayerCommand.Execute(null);
            Assert.Equal("Anna", Assert.Single(joined).Name);
        }

        [Fact]
        public void SelectingAGameRaisesGameSelectedOncePerChange()
        {
            IGameInfo countdown = new Countdown301Info();
            var selectGame = new SelectGameViewModel(new ObservableCollection<IGameInfo> { countdown });
            var selected = new List<IGameInfo>();
            selectGame.GameSelected += (sender, game) => selected.Add(game);

            selectGame.SelectedGameInfo = countdown;
            // Setting the same game again raises no second GameSelected.
            selectGame.SelectedGameInfo = countdown;

            Assert.Same(countdown, Assert.Single(selected));
        }
    }
}
