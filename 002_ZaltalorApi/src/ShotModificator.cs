namespace Zaltalor.Api
{
    /// <summary>
    /// Values of Shot.Modificator that games compare with.
    /// </summary>
    public static class ShotModificator
    {
        public const short Double = 2;
    }
}
