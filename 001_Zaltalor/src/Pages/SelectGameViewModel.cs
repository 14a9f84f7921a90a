/*
 * Exposes a collection of game infos that the caller supplies and tracks the selected entry. It
 * raises GameSelected when ChangeProperty accepts a new selection.
 */
namespace Zaltalor.Pages
{
    using System;
    using System.Collections.ObjectModel;
    using Zaltalor.Api.Game;
    using Zaltalor.Framework.UI;

    public class SelectGameViewModel : ViewModelBase
    {
        private IGameInfo _selectedGameInfo;

        public ObservableCollection<IGameInfo> GameCollection { get; }

        public IGameInfo SelectedGameInfo
        {
            get => _selectedGameInfo;
            set
            {
                // GameSelected is raised only when ChangeProperty returns true, and the value it
                // passes may be null.
                if (ChangeProperty(value, ref _selectedGameInfo, nameof(SelectedGameInfo)))
                {
                    GameSelected?.Invoke(this, value);
                }
            }
        }

        public event EventHandler<IGameInfo> GameSelected;

        public SelectGameViewModel(ObservableCollection<IGameInfo> gameCollection)
        {
            // The collection is held by reference, so items the caller adds or removes later
            // appear in GameCollection.
            GameCollection = gameCollection;
        }
    }
}
