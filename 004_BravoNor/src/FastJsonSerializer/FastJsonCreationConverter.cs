/*
 * Builds objects from JSON by asking a subclass for an empty instance through Create and then
 * letting that instance read its own fields from the reader.
 */
namespace FastJsonSerializer
{
    using Newtonsoft.Json;

    public abstract class FastJsonCreationConverter<T> : FastJsonConverter<T> where T : class, IFastJsonDeserializable
    {
        protected FastJsonCreationConverter()
        {
        }

        public abstract T Create();

        public virtual T ReadJson(JsonReader reader, JsonConverters converters)
        {
            if (reader.TokenType == JsonToken.Null)
            {
                return null;
            }
            
            T target = Create();
            // Only a JSON null token yields a null result; a null from Create throws instead.
            if (target == null)
            {
                throw new JsonSerializationException("No object created.");
            }
            target.Deserialize(reader, converters);

            return target;
        }
    }
}
