/// <summary>
/// Receives a key and its new string data whenever persistent data changes.
/// </summary>
public interface IPersistentDataListener
{
    void OnPersistentDataChange(string key, string data);
}
