/*
 * Requests a list of every loaded Unity object. The request type is fixed rather than read from a
 * property.
 */
namespace BravoNor.AutomationServer
{
    public class GetAllObjectsRequest : AutomationRequest
    {

        public AutomationRequestType GetRequestType()
        {
            return AutomationRequestType.GetAllObjects;
        }
    }
    /// <summary>
    /// One entry per object in the reply. ID is the Unity instance id, and Notes cross-references
    /// other objects by their instance ids.
    /// </summary>
    public class ObjectInfo
    {
        public int ID;
        public string Type;
        public string Name;
        public string Notes;
    }
}
