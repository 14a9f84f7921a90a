/*
 * Main menu page whose list is backed by a view model holding caption and page type pairs.
 * Clicking a list item prepares a connected animation from that item, then passes its page type to
 * the static navigation helper. The separate button handler goes straight to the game selection
 * page.
 */
using Zaltalor.Framework.UI;
using Zaltalor.Pages.RootPages;
using Zaltalor.Services;
using System;
using System.Collections.Generic;
using Windows.UI.Core;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Media.Animation;

namespace Zaltalor.Pages
{
    public sealed partial class MainMenuView : Page
    {
        public MainMenuView()
        {
            InitializeComponent();
            // A fresh view model per page instance means the menu list is rebuilt each time this
            // page is constructed.
            DataContext = new MainMenuViewModel();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            NavigationService.Navigate<SelectGameView>();
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
        }

        private void Listview_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The duration is set before preparing, so the animation started by the key "ca1" runs
            // for half a second.
            ConnectedAnimationService.GetForCurrentView().DefaultDuration = TimeSpan.FromSeconds(0.5);
            listview.PrepareConnectedAnimation("ca1", e.ClickedItem, "connected");
            var clickedItem = e.ClickedItem as MainMenuViewModel.MainMenuItem;
            // Any page type other than the main menu ends up hosted inside a RootPage by the
            // navigation helper.
            NavigationService.Navigate(clickedItem.PageType);
        }
    }

    public class MainMenuViewModel : ViewModelBase
    {
        public List<MainMenuItem> MainMenu { get; } = new List<MainMenuItem>();

        public class MainMenuItem
        {
            public MainMenuItem(string text, Type pageType)
            {
                Text = text;
                PageType = pageType;
            }

            public string Text { get; }
            public Type PageType { get; }
        }

        public MainMenuViewModel()
        {
            // Items keep the order of these Add calls: "Select game" first and "Exit" last.
            MainMenu.Add(new MainMenuItem("Select game", typeof(SelectGameView)));
            MainMenu.Add(new MainMenuItem("Play online", typeof(OnlineGamesView)));
            MainMenu.Add(new MainMenuItem("Settings", typeof(SettingsView)));
            MainMenu.Add(new MainMenuItem("Exit", typeof(ExitView)));
        }
    }
}
