/*
 * Routes navigation through the window's root Frame. Pages other than the main menu go through a
 * RootPage, while the main menu replaces the frame content directly.
 */
using Zaltalor.Pages;
using System;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Media.Animation;

namespace Zaltalor.Services
{
    public class NavigationService
    {
        public void Navigate(string name)
        {
        }

        public static void Navigate<T>() where T : Page
        {
            Navigate(typeof(T));
        }

        public static void Navigate(Type type)
        {
            var frame = Window.Current.Content as Frame;

            // A RootPage already on screen receives the target type itself, instead of the frame
            // loading a new RootPage.
            if (frame.Content is RootPage page && type != typeof(MainMenuView))
            {
                page.Navigate(type);
                return;
            }

            if (type != typeof(MainMenuView))
            {
                // The target type is passed as the navigation parameter for the new RootPage to
                // receive.
                frame.Navigate(typeof(RootPage), type);
                return;
            }

            frame.Navigate(type, null, new DrillInNavigationTransitionInfo());
        }

        public static void Home()
        {
            Navigate<MainMenuView>();
        }
    }
}
