using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace BravoNor.Engine {
  /// <summary>
  /// Channel names used for logging; abstract so it is never instantiated.
  /// </summary>
  public abstract class LogChannels {

    //
    // NEVER change the string values of these constants!
    //
    // If you do, then remote Data Logging will break, and also the user file on disk that stores the log filter to
    // quickly enable/disable channels will reset to defaults.
    //
    public const string NONE = "";
    /// <summary>
    /// These values are stored with saved log filters and in remote logging, so a renamed value
    /// becomes a different channel.
    /// </summary>
    public const string AI = "AI";
    public const string ASSET_TASK = "ASSET_TASK";
    public const string AUDIO = "AUDIO";
    public const string AUTODECKBUILDER = "DECKBUILDER";
    public const string AUTODECKBUILDERSUPERVERBOSE = "DECKBUILDER SUPERVERBOSE";
    public const string CATALOG = "CATALOG";
    public const string COMMANDS = "COMMANDS";
    public const string CRAFTING = "CRAFTING";
    public const string DECK_EDITOR = "DECK_EDITOR";
    public const string DRAPER = "DRAPER";
    public const string EDITOR = "EDITOR";
    public const string GAME = "GAME";
    public const string ID = "ID";
    public const string INV = "INV";
    public const string LOC = "LOC";
    public const string METRICS = "METRICS";
    public const string MTX = "MTX";
    public const string NETWORK = "NET";
    public const string NIMBLE_EVENTS = "NIM_EVT";
    public const string NOTIFICATIONS = "NOTES";
    public const string OFFERS = "OFFERS";
    public const string PERSISTENCE = "PERSISTENCE";
    public const string PVE = "PVE";
    public const string PVP = "PVP";
    public const string QUESTS = "QUESTS";
    public const string RECORDS = "RECS";
    public const string SOCIAL = "SOCIAL";
    public const string TESLA = "TESLA";
    public const string RESOURCE_LOADING = "RESOURCE_LOADING";
    public const string LOCAL_NOTES = "LOCAL_NOTES";
    public const string TURN_TIMERS = "TURN_TIMERS";
    public const string SCREEN_LOADER = "SCREEN_LOADER";
    // ^^ Important ^^
    // NEVER change the string values of these constants!
    // ^^ Important ^^

    public static List<string> GetAllChannelNames() {
      // Get all the public static string fields.
      List<FieldInfo> listOfDeclaredFields = typeof(LogChannels).GetFields(BindingFlags.Public |
        BindingFlags.Static | BindingFlags.FlattenHierarchy).Where(f => f.FieldType == typeof(string)).ToList();
      // Convert to the values of the declared fields.
      return listOfDeclaredFields.ConvertAll(f => f.GetRawConstantValue().ToString());
    }
  }
}
