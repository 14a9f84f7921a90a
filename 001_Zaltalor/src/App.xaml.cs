namespace Zaltalor
{
    using System;
    using System.Diagnostics;
    using global::Autofac;
    using Windows.ApplicationModel.Activation;
    using Windows.UI.Xaml;
    using Windows.UI.Xaml.Controls;
    using Zaltalor.Autofac;
    using Zaltalor.Framework.Engine;
    using Zaltalor.Services;

    sealed partial class App : Application
    {
        /// <summary>
        /// Built once for the whole app; pages resolve their services from it.
        /// </summary>
        public static IContainer Container { get; } = Dependencies.ConfigureDependencies();

        public App()
        {
            InitializeComponent();
        }

        protected override async void OnLaunched(LaunchActivatedEventArgs e)
        {
            // NavigationService expects the window content to be a Frame.
            if (Window.Current.Content is Frame)
            {
                Window.Current.Activate();
                return;
            }

            Window.Current.Content = new Frame();
            NavigationService.Home();
            Window.Current.Activate();

            try
            {
                await Container.Resolve<DartListener>().ConnectAsync();
            }
            catch (Exception ex)
            {
                // Without a broker the menus still work; no board hits arrive.
                Debug.WriteLine(ex.Message);
            }
        }
    }
}
