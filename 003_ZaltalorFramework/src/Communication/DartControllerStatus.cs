/*
 * Lists three controller states: started, stopped and error.
 */
namespace Zaltalor.Framework.Communication
{
    public enum DartControllerStatus
    {
        Started,
        Stopped,
        Error
    }
}
