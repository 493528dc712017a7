namespace BravoNor.Core.Data
{
    /// <summary>
    /// StaticHeroPose is zero, so an unset field reads as StaticHeroPose.
    /// </summary>
    public enum NodeRepresentationType
    {
        StaticHeroPose,
        ZombieFace
    }
}
