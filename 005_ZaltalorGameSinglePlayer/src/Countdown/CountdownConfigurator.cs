/*
 * Collects countdown settings through bindable properties and turns them into a
 * CountdownConfiguration. The start command raises ConfigurationFinished, and the listener then
 * calls GetConfiguration to read the current selections.
 */
using Zaltalor.Api.Game;
using Zaltalor.Framework.UI;
using System;
using System.Windows.Input;

namespace Zaltalor.Game.SinglePlayer.Countdown
{
    public class CountdownConfigurator : ViewModelBase, IGameConfigurator
    {
        public bool DoubleIn { get; set; }

        public bool DoubleOut { get; set; }

        public int[] StartOptions { get; } = new int[] { 301, 501, 701, 901 };

        /// <summary>
        /// The default 301 matches the first entry of StartOptions.
        /// </summary>
        public int SelectedStartOption { get; set; } = 301;

        public ICommand StartGameCommand { get; }

        public event EventHandler ConfigurationFinished;

        public CountdownConfigurator()
        {
            StartGameCommand = new CustomCommand(OnConfigurationFinished, true);
        }

        private void OnConfigurationFinished()
        {
            ConfigurationFinished?.Invoke(this, EventArgs.Empty);
        }

        public IGameConfiguration GetConfiguration()
        {
            // The values are copied at call time, so later edits to the configurator do not change
            // a configuration that was already returned.
            return new CountdownConfiguration(SelectedStartOption, DoubleIn, DoubleOut);
        }
    }
}
