/// <summary>
/// Plain value pair of a group id and message content; the constructor only copies both strings.
/// </summary>
public struct NimbleBridge_OutgoingBroadcast {
    public string groupId;
    public string messageContent;

    public NimbleBridge_OutgoingBroadcast(string groupId, string messageContent) {
        this.groupId = groupId;
        this.messageContent = messageContent;
    }
}
