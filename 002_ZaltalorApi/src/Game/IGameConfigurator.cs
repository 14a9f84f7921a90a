/*
 * Produces a game configuration and raises an event when configuring finishes.
 */
namespace Zaltalor.Api.Game
{
    using System;

    public interface IGameConfigurator
    {
        event EventHandler ConfigurationFinished;

        IGameConfiguration GetConfiguration();
    }
}
