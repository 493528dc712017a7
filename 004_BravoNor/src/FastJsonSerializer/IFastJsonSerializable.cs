namespace FastJsonSerializer
{
    using Newtonsoft.Json;

    /// <summary>
    /// An object that writes itself to a JSON writer, without reflection.
    /// </summary>
    public interface IFastJsonSerializable
    {
        void Serialize(JsonWriter writer);
    }
}
