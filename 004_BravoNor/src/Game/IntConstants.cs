namespace BravoNor.Core.Utilities
{
    /// <summary>
    /// Integer values with a meaning of their own, such as the id returned when there is none.
    /// </summary>
    public static class IntConstants
    {
        public const int MinusOne = -1;
    }
}
