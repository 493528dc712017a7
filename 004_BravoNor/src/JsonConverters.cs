/// <summary>
/// Empty type passed through the JSON read methods as their converters argument.
/// </summary>
public class JsonConverters
{
}
