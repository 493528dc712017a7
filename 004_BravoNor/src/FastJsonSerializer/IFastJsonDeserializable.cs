namespace FastJsonSerializer
{
    using Newtonsoft.Json;

    /// <summary>
    /// An object that reads its own fields from a JSON reader and returns itself.
    /// </summary>
    public interface IFastJsonDeserializable
    {
        object Deserialize(JsonReader reader, JsonConverters converters = null);
    }
}
