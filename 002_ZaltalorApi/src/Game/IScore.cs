/*
 * Exposes a readable and writable integer score on whatever carries one.
 */
namespace Zaltalor.Api.Game
{
    public interface IScore
    {
        int Score { get; set; }
    }
}
