/*
 * Holds a player's identity: a Guid and a name, both freely settable.
 */
namespace Zaltalor.Api.Game
{
    using System;

    public class Player
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
    }
}
