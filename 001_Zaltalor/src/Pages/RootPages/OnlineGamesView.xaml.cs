/*
 * A page whose code only loads its markup and does nothing else.
 */
namespace Zaltalor.Pages.RootPages
{
    public sealed partial class OnlineGamesView
    {
        public OnlineGamesView()
        {
            InitializeComponent();
        }
    }
}
