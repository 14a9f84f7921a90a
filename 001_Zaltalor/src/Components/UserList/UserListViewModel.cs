/*
 * Declares a public class with no fields, properties or methods.
 */
namespace Zaltalor.Components.UserList
{
    using Zaltalor.Api.Game;
    using Zaltalor.Framework.UI;

    public class UserListViewModel
    {
    }
}
