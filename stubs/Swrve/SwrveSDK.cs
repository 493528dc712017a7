// Stand-in for the Swrve SDK's SwrveSDK (remote A/B campaigns and analytics events). A plain
// stand-in with no campaign server behind it: it keeps the user's properties and the events it is
// given on the device, and the user takes part in no campaign, so every resource keeps its
// default value.
using System;
using System.Collections.Generic;

public class SwrveSDK
{
    private readonly Dictionary<string, string> UserProperties = new Dictionary<string, string>();
    private readonly List<Dictionary<string, string>> EventQueue = new List<Dictionary<string, string>>();

    public bool Initialised { get; private set; }

    public void Init(int appId, string apiKey, SwrveConfig config)
    {
        Initialised = true;
    }

    public void UserUpdate(Dictionary<string, string> attributes)
    {
        foreach (KeyValuePair<string, string> attribute in attributes)
        {
            UserProperties[attribute.Key] = attribute.Value;
        }
        QueueEvent("user", attributes);
    }

    public void Purchase(string item, string currency, int cost, int quantity)
    {
        QueueEvent("purchase", new Dictionary<string, string>
        {
            { "item", item }, { "currency", currency }, { "cost", cost.ToString() }, { "quantity", quantity.ToString() }
        });
    }

    public void Iap(int quantity, string productId, double productPrice, string currency)
    {
        QueueEvent("iap", new Dictionary<string, string>
        {
            { "product_id", productId }, { "local_currency", currency }, { "cost", productPrice.ToString(System.Globalization.CultureInfo.InvariantCulture) },
            { "quantity", quantity.ToString() }
        });
    }

    public void NamedEvent(string name, Dictionary<string, string> payload = null)
    {
        Dictionary<string, string> swrveEvent = payload != null ? new Dictionary<string, string>(payload) : new Dictionary<string, string>();
        swrveEvent["name"] = name;
        QueueEvent("event", swrveEvent);
    }

    /// <summary>
    /// Answers with the resources that the user's campaigns change and their defaults, per
    /// resource: none, as this user is in no campaign. Fails before Init.
    /// </summary>
    public void GetUserResourcesDiff(Action<Dictionary<string, Dictionary<string, string>>, Dictionary<string, Dictionary<string, string>>, string> onResult, Action<Exception> onError)
    {
        if (!Initialised)
        {
            onError(new InvalidOperationException("The Swrve SDK is not initialised"));
            return;
        }
        onResult(new Dictionary<string, Dictionary<string, string>>(), new Dictionary<string, Dictionary<string, string>>(), "[]");
    }

    /// <summary>
    /// Ends the session: the queued events and the user's properties are dropped; Init starts anew.
    /// </summary>
    public void Shutdown()
    {
        EventQueue.Clear();
        UserProperties.Clear();
        Initialised = false;
    }

    private void QueueEvent(string type, Dictionary<string, string> fields)
    {
        if (!Initialised)
        {
            throw new InvalidOperationException("The Swrve SDK is not initialised");
        }
        Dictionary<string, string> swrveEvent = new Dictionary<string, string>(fields);
        swrveEvent["type"] = type;
        EventQueue.Add(swrveEvent);
    }
}
