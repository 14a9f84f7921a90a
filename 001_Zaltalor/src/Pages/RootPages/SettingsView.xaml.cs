/*
 * A page that does nothing in code beyond loading its markup.
 */
namespace Zaltalor.Pages.RootPages
{
    public sealed partial class SettingsView
    {
        public SettingsView()
        {
            InitializeComponent();
        }
    }
}
