/*
 * Lists the three message kinds: shot, menu event and new player.
 */
namespace Zaltalor.Framework.Communication
{
    public enum ZaltalorMessageType
    {
        Shot,
        MenuEvent,
        NewPlayer
    }
}
