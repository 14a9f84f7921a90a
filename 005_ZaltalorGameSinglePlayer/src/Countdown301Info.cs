/*
 * Describes the countdown game to the host and creates its configurator and its game instances.
 */
using Zaltalor.Api.Game;
using Zaltalor.Game.SinglePlayer.Countdown;

namespace Zaltalor.Game.SinglePlayer
{
    public class Countdown301Info : IGameInfo
    {
        public string Name => "Countdown";
        public string Version => "1.0.0.0";
        public int MaxPlayer => 4;

        /// <summary>
        /// Ascending order, because scores count down and the lowest remaining total is best.
        /// </summary>
        public ScoreSortDirection SortDirection => ScoreSortDirection.ASC;

        public IGameConfigurator GetGameConfigurator()
        {
            return new CountdownConfigurator();
        }

        /// <summary>
        /// The cast throws InvalidCastException for any configuration that is not a
        /// CountdownConfiguration.
        /// </summary>
        public IGame GetGameInstance(IGameConfiguration configuration) => new CountdownGame((CountdownConfiguration)configuration);
    }
}
