/*
 * Immutable settings for one countdown game: the chosen starting score and whether scoring must
 * begin with a double shot and end on one.
 */
using Zaltalor.Api.Game;

namespace Zaltalor.Game.SinglePlayer.Countdown
{
    public class CountdownConfiguration : IGameConfiguration
    {
        public int SelectedStartOption { get; }
        public bool DoubleIn { get; }
        public bool DoubleOut { get; }

        public CountdownConfiguration(int selectedStartOption, bool doubleIn, bool doubleOut)
        {
            SelectedStartOption = selectedStartOption;
            DoubleIn = doubleIn;
            DoubleOut = doubleOut;
        }
    }
}
