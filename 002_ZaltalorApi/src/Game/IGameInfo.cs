/*
 * Describes a game type: name, version, player limit and score ordering, plus factories for its
 * configurator and for configured game instances.
 */
namespace Zaltalor.Api.Game
{
    public enum ScoreSortDirection
    {
        ASC,
        DESC
    }

    public interface IGameInfo
    {
        string Name { get; }
        string Version { get; }
        int MaxPlayer { get; }
        ScoreSortDirection SortDirection { get; }

        IGameConfigurator GetGameConfigurator();

        IGame GetGameInstance(IGameConfiguration configuration);
    }
}
