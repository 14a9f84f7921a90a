namespace Zaltalor.Pages.RootPages
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using global::Autofac;
    using Windows.UI.Core;
    using Windows.UI.Popups;
    using Windows.UI.Xaml;
    using Zaltalor.Api;
    using Zaltalor.Api.Game;
    using Zaltalor.Framework.Engine;

    /// <summary>
    /// Lists the registered games, takes new players, shows the selected game's settings and
    /// hands the board's shots to the running game.
    /// </summary>
    public sealed partial class SelectGameView : IShotObserver
    {
        private readonly GameEngine _gameEngine = App.Container.Resolve<GameEngine>();
        private readonly DartListener _dartListener = App.Container.Resolve<DartListener>();

        public SelectGameView()
        {
            InitializeComponent();
            var selectGameViewModel = new SelectGameViewModel(new ObservableCollection<IGameInfo>(App.Container.Resolve<IEnumerable<IGameInfo>>()));
            selectGameViewModel.GameSelected += SelectGameViewModel_GameSelected;
            DataContext = selectGameViewModel;
            players.DataContext = _gameEngine;
            ShowNewPlayer();
        }

        private void ShowNewPlayer()
        {
            var newPlayerViewModel = new NewPlayerViewModel(_gameEngine.PlayerList.Count + 1);
            newPlayerViewModel.PlayerJoined += NewPlayerViewModel_PlayerJoined;
            newPlayer.DataContext = newPlayerViewModel;
        }

        private void NewPlayerViewModel_PlayerJoined(object sender, Player player)
        {
            _gameEngine.PlayerJoined(new PlayerEntry(player));
            ShowNewPlayer();
        }

        private void SelectGameViewModel_GameSelected(object sender, IGameInfo gameInfo)
        {
            var configurator = gameInfo.GetGameConfigurator();
            configurator.ConfigurationFinished += (s, e) => _gameEngine.RunGame(gameInfo.GetGameInstance(configurator.GetConfiguration()));
            configuration.DataContext = configurator;
            configuration.Visibility = Visibility.Visible;
        }

        public void ShotReceived(Shot shot)
        {
            // The listener calls from the MQTT client's thread; the game and its bindings belong
            // to the UI thread. Hits before a game starts are dropped.
            _ = Dispatcher.RunAsync(CoreDispatcherPriority.Normal, () => _gameEngine.Game?.ShotReceived(shot));
        }

        private async void GameEngine_GameEnded(object sender, EventArgs e)
        {
            // EndGame raises GameEnded once more, with no game left.
            if (_gameEngine.Game == null)
            {
                return;
            }

            var winner = _gameEngine.ActivePlayer;
            _gameEngine.EndGame();
            await new MessageDialog(winner.Player.Name + " wins!").ShowAsync();
        }

        /// <summary>
        /// Loaded and Unloaded also pair up when the Home button replaces the RootPage hosting
        /// this page, so shots never reach a page that is gone.
        /// </summary>
        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            _dartListener.Register(this);
            _gameEngine.GameEnded += GameEngine_GameEnded;
        }

        private void Page_Unloaded(object sender, RoutedEventArgs e)
        {
            _dartListener.Unregister(this);
            _gameEngine.GameEnded -= GameEngine_GameEnded;
        }
    }
}
