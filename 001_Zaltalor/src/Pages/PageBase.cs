/*
 * Defines an abstract Page subclass with an empty protected constructor.
 */
namespace Zaltalor.Pages
{
    using Windows.UI.Xaml.Controls;

    public abstract class PageBase : Page
    {
        protected PageBase()
        {

        }
    }
}
