namespace Zaltalor.Pages.RootPages
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using global::Autofac;
    using Zaltalor.Api.Game;

    /// <summary>
    /// Lists the registered games.
    /// </summary>
    public sealed partial class SelectGameView
    {
        public SelectGameView()
        {
            InitializeComponent();
            DataContext = new SelectGameViewModel(new ObservableCollection<IGameInfo>(App.Container.Resolve<IEnumerable<IGameInfo>>()));
        }
    }
}
