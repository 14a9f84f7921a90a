/*
 * Hosts a nested content frame. A Type passed as the navigation parameter, or given to Navigate,
 * is shown in that frame, and the button returns home through NavigationService.
 */
namespace Zaltalor.Pages
{
    using System;
    using Zaltalor.Services;
    using Windows.UI.Xaml;
    using Windows.UI.Xaml.Controls;
    using Windows.UI.Xaml.Navigation;

    public sealed partial class RootPage
    {
        public RootPage()
        {
            InitializeComponent();
        }

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            // A parameter that is not a Type is ignored, and the frame is left unchanged.
            if (e.Parameter is Type type)
            {
                this.contentFrame.Navigate(type);
            }
        }

        public void Navigate(Type type)
        {
            this.contentFrame.Navigate(type);
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            NavigationService.Home();
        }
    }
}
