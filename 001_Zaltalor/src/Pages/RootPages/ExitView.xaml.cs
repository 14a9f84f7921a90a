namespace Zaltalor.Pages.RootPages
{
    using Windows.UI.Xaml;
    using Windows.UI.Xaml.Navigation;

    /// <summary>
    /// Closes the app as soon as it is opened.
    /// </summary>
    public sealed partial class ExitView
    {
        public ExitView()
        {
            InitializeComponent();
        }

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            Application.Current.Exit();
        }
    }
}
