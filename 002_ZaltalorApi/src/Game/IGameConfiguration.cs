namespace Zaltalor.Api.Game
{
    /// <summary>
    /// Settings a configurator hands to its game's GetGameInstance; each game casts it to its own type.
    /// </summary>
    public interface IGameConfiguration
    {
    }
}
