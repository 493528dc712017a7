using AOT;
using SimpleJSON;

/// <summary>
/// Codes travel as plain integers, so each member keeps its explicit number. Inserting or
/// reordering members without those numbers would shift the values.
/// </summary>
public class NimbleBridge_Friends2Error
{
   public const string ERROR_DOMAIN = "Friends2Error";
   
   //COPIED FROM Friends2Error.h IN FRIENDS2 SDK
   //MUST MATCH THAT.
   public enum Code
   {
     //generic codes
     NETWORK_SERVICE_NOT_READY               = 100,
     IDENTITY_SERVICE_NOT_READY              = 101,
     ENVIRONMENT_SERVICE_NOT_READY           = 102,
     ENVIRONMENT_CONFIGURATION_MISSING       = 103, 
     //query codes                             
     HTTP_ERROR                              = 104,
     UNEXPECTED_SERVER_RESPONSE_STRUCTURE    = 105,
     JSON_PARSE_ERROR                        = 106,
     SERVER_RESPONDED_WITH_ERROR             = 107
   }
}
