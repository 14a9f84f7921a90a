/*
 * Backs a form for adding a player. The name starts as a numbered default, and running the add
 * command raises PlayerJoined with a new Player that carries a fresh Guid and the current name.
 */
namespace Zaltalor.Pages
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Windows.Input;
    using Zaltalor.Api.Game;
    using Zaltalor.Framework.UI;

    public class NewPlayerViewModel : ViewModelBase
    {
        public string Name { get; set; }

        public ICommand AddPlayerCommand { get; }

        public NewPlayerViewModel(int newPlayerNumber)
        {
            AddPlayerCommand = new CustomCommand(() =>
            {
                // A blank or whitespace-only name raises nothing.
                if (!string.IsNullOrWhiteSpace(Name))
                {
                    // The null-conditional call skips raising when no handler is attached.
                    PlayerJoined?.Invoke(this, new Player
                    {
                        Id = Guid.NewGuid(),
                        Name = Name
                    });
                }
            }, true);
            // For example, newPlayerNumber 3 gives "New Player 3".
            Name = string.Format("New Player {0}", newPlayerNumber);
        }

        public event EventHandler<Player> PlayerJoined;
    }
}
