/*
 * Plays 301 countdown games through the engine shot by shot and checks the scoring rules. Three
 * darts are booked only when a fourth shot ends the turn. A turn that overshoots, or breaks double
 * out, falls back to the score it started with. Double in ignores darts before the first double,
 * and reaching zero ends the game at once.
 */
using System;
using Xunit;
using Zaltalor.Api;
using Zaltalor.Api.Game;
using Zaltalor.Framework.Engine;
using Zaltalor.Game.SinglePlayer;
using Zaltalor.Game.SinglePlayer.Countdown;

namespace Zaltalor.Tests
{
    public class CountdownGameTests
    {
        /// <summary>
        /// Score 0 with multiplier 1, used to close a turn without scoring.
        /// </summary>
        private static readonly Shot Miss = new Shot(0, 1);
        private static readonly Shot Triple20 = new Shot(20, 3);

        /// <summary>
        /// Joins the players and starts the game the way the app does: configurator, then
        /// ConfigurationFinished, then GetGameInstance(GetConfiguration()) run by the engine.
        /// </summary>
        private static GameEngine StartGame(bool doubleIn, bool doubleOut, params string[] names)
        {
            IGameInfo info = new Countdown301Info();
            var configurator = (CountdownConfigurator)info.GetGameConfigurator();
            configurator.SelectedStartOption = configurator.StartOptions[0];
            configurator.DoubleIn = doubleIn;
            configurator.DoubleOut = doubleOut;

            var engine = new GameEngine();
            foreach (var name in names)
            {
                engine.PlayerJoined(new PlayerEntry(new Player { Id = Guid.NewGuid(), Name = name }));
            }
            // This is hooked up before StartGameCommand runs, so executing the command starts the
            // game in the engine.
            configurator.ConfigurationFinished += (sender, e) => engine.RunGame(info.GetGameInstance(configurator.GetConfiguration()));
            configurator.StartGameCommand.Execute(null);
            return engine;
        }

        /// <summary>
        /// Feeds shots straight to the running game, with no listener or dispatcher in between.
        /// </summary>
        private static void Throw(GameEngine engine, params Shot[] shots)
        {
            foreach (var shot in shots)
            {
                engine.Game.ShotReceived(shot);
            }
        }

        [Fact]
        public void TwoPlayersPlayRoundsUntilOneReachesZero()
        {
            var engine = StartGame(false, false, "Anna", "Ben");
            var anna = engine.PlayerList[0];
            var ben = engine.PlayerList[1];
            var ended = 0;
            engine.GameEnded += (sender, e) => ended++;

            Assert.Equal(301, anna.Score);
            Assert.Equal(301, ben.Score);
            Assert.True(anna.IsActive);

            Throw(engine, Triple20, Triple20, Triple20);
            Assert.Equal(301, anna.Score);
            Throw(engine, Miss);
            // Only the fourth shot books the turn: 301 minus three triple 20s is 121, and play
            // passes to Ben.
            Assert.Equal(121, anna.Score);
            Assert.Same(ben, engine.ActivePlayer);
            Assert.False(anna.IsActive);

            // Double bull counts 50, so 301 minus 50 is 251.
            Throw(engine, new Shot(25, 2), Miss, Miss, Miss);
            Assert.Equal(251, ben.Score);
            Assert.Same(anna, engine.ActivePlayer);

            Throw(engine, Triple20, Triple20);
            Assert.Equal(0, ended);
            // 121 minus 120 leaves 1. The single 1 then reaches zero and ends the game at once,
            // with no fourth shot and no change of player.
            Throw(engine, new Shot(1, 1));
            Assert.Equal(1, ended);
            Assert.Same(anna, engine.ActivePlayer);
        }

        [Fact]
        public void OvershootingResetsToTheRoundsStartingScore()
        {
            var engine = StartGame(false, false, "Anna");
            var anna = engine.PlayerList[0];

            // From 121, the second turn's 180 would go below zero, so the turn busts and the score
            // returns to 121.
            Throw(engine, Triple20, Triple20, Triple20, Miss);
            Throw(engine, Triple20, Triple20, Triple20, Miss);

            Assert.Equal(121, anna.Score);
        }

        [Fact]
        public void DoubleInCountsThrowsFromTheFirstDoubleOn()
        {
            var engine = StartGame(true, false, "Anna");
            var anna = engine.PlayerList[0];

            Throw(engine, Triple20, Triple20, Triple20, Miss);
            Assert.Equal(301, anna.Score);

            // The first single 20 comes before any double and counts nothing. Double 20 and the
            // last single 20 make 60, leaving 241.
            Throw(engine, new Shot(20, 1), new Shot(20, 2), new Shot(20, 1), Miss);
            Assert.Equal(241, anna.Score);
        }

        [Fact]
        public void DoubleOutOnlyFinishesOnADouble()
        {
            var engine = StartGame(false, true, "Anna");
            var anna = engine.PlayerList[0];
            var ended = 0;
            engine.GameEnded += (sender, e) => ended++;

            Throw(engine, Triple20, Triple20, Triple20, Miss);
            Assert.Equal(121, anna.Score);

            // Leaving 1 is a bust.
            Throw(engine, Triple20, Triple20, Miss, Miss);
            Assert.Equal(121, anna.Score);

            // Reaching 0 on a single is a bust.
            Throw(engine, Triple20, Triple20, new Shot(1, 1), Miss);
            Assert.Equal(121, anna.Score);
            Assert.Equal(0, ended);

            // Triple 20 leaves 61 and single 11 leaves 50, then double bull's 50 finishes on a
            // double.
            Throw(engine, Triple20, new Shot(11, 1), new Shot(25, 2));
            Assert.Equal(1, ended);
        }
    }
}
