namespace BravoNor.Core.Data
{
    /// <summary>
    /// Who speaks a message.
    /// </summary>
    public enum MessageNarrator
    {
        None,
        Plants,
        Zombies,
        NinjaTurtle
    }
}
