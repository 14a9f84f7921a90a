/*
 * Declares the round-ended handler delegate, whose argument is a plain EventArgs.
 */
namespace Zaltalor.Api.Game
{
    using System;

    public delegate void RoundEndedEventHandler(object sender, EventArgs e);

    internal class RoundEndedEventArgs
    {
    }
}
