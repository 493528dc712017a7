/*
 * Delivers a notification's name, its user-data dictionary and a listener.
 */
using System.Collections.Generic;
public delegate void NotificationCallback(string name, Dictionary<string, object> userData, NimbleBridge_NotificationListener listener);
