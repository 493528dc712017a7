namespace FastJsonSerializer
{
    /// <summary>
    /// Base of the converters that read a T from JSON (see FastJsonCreationConverter).
    /// </summary>
    public abstract class FastJsonConverter<T>
    {
    }
}
