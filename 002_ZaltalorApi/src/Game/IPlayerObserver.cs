/*
 * Callback contract that receives each PlayerEntry reported as having joined.
 */
namespace Zaltalor.Api.Game
{
    public interface IPlayerObserver {
        void PlayerJoined(PlayerEntry player);
   }
   }
