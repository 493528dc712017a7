/*
 * Reads named configuration values from the native NimbleCInterface library, with one overload per
 * value type: int, double, bool and string. Each overload forwards the name and the out parameter
 * to the matching native getter and returns the native bool. Callers should check that bool before
 * using oValue.
 */
using System.Runtime.InteropServices;


public class NimbleBridge_ApplicationConfiguration
{
   //
   //  PUBLIC
   // --------------------------------------------------------------------------------

   public static bool GetConfigValue(string configName, out int oValue)
   { return NimbleBridge_ApplicationConfiguration_getConfigValueInt(configName, out oValue); }

   /// <summary>
   /// The compiler picks the overload from the type of the out variable: declaring double d and
   /// calling GetConfigValue(name, out d) reaches the Double native getter.
   /// </summary>
   public static bool GetConfigValue(string configName, out double oValue)
   { return NimbleBridge_ApplicationConfiguration_getConfigValueDouble(configName, out oValue); }

   public static bool GetConfigValue(string configName, out bool oValue)
   { return NimbleBridge_ApplicationConfiguration_getConfigValueBool(configName, out oValue); }

   public static bool GetConfigValue(string configName, out string oValue)
   { return NimbleBridge_ApplicationConfiguration_getConfigValueString(configName, out oValue); }


   //
   //  PRIVATE
   // --------------------------------------------------------------------------------

   [DllImport ("NimbleCInterface")] private static extern bool NimbleBridge_ApplicationConfiguration_getConfigValueInt(string configName, out int oValue);

   [DllImport ("NimbleCInterface")] private static extern bool NimbleBridge_ApplicationConfiguration_getConfigValueDouble(string configName, out double oValue);

   [DllImport ("NimbleCInterface")] private static extern bool NimbleBridge_ApplicationConfiguration_getConfigValueBool(string configName, out bool oValue);

   /// <summary>
   /// The string result comes back through default P/Invoke marshalling of an out string, not
   /// through a MarshalUtility helper like the other wrappers use.
   /// </summary>
   [DllImport ("NimbleCInterface")] private static extern bool NimbleBridge_ApplicationConfiguration_getConfigValueString(string configName, out string oValue);
}
