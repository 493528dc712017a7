using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

/// <summary>
/// Conversions between managed collections and the native layouts the bridge uses: a string array
/// is a null-terminated array of ANSI string pointers; a dictionary is a NimbleBridge_Map of two
/// such arrays. Arrays and maps made here are freed here (DisposeStringArrayPtr, DisposeMapPtr);
/// the ones the native side returns stay native-owned and are only read.
/// </summary>
public static class MarshalUtility
{
    private static readonly DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

    public static IntPtr ConvertArrayToPtr(string[] array) {
        return ConvertArrayToPtr((IEnumerable<string>)array);
    }

    public static IntPtr ConvertArrayToPtr(List<string> list) {
        return ConvertArrayToPtr((IEnumerable<string>)list);
    }

    public static IntPtr ConvertArrayToPtr(HashSet<string> set) {
        return ConvertArrayToPtr((IEnumerable<string>)set);
    }

    private static IntPtr ConvertArrayToPtr(IEnumerable<string> strings) {
        // A null collection gives an array holding only the terminator.
        List<string> items = strings == null ? new List<string>() : new List<string>(strings);
        // One slot more than the count holds the terminating null pointer: 3 strings need 4 slots,
        // 32 bytes on 64-bit.
        IntPtr arrayPtr = Marshal.AllocHGlobal(IntPtr.Size * (items.Count + 1));
        for (int i = 0; i < items.Count; i++) {
            // A null item becomes empty text, since a null pointer here would end the array early.
            Marshal.WriteIntPtr(arrayPtr, i * IntPtr.Size, Marshal.StringToHGlobalAnsi(items[i] ?? string.Empty));
        }
        Marshal.WriteIntPtr(arrayPtr, items.Count * IntPtr.Size, IntPtr.Zero);
        return arrayPtr;
    }

    public static string[] ConvertPtrToArray(IntPtr arrayPtr) {
        List<string> items = new List<string>();
        if (arrayPtr == IntPtr.Zero) {
            return items.ToArray();
        }
        for (int i = 0; ; i++) {
            IntPtr itemPtr = Marshal.ReadIntPtr(arrayPtr, i * IntPtr.Size);
            if (itemPtr == IntPtr.Zero) {
                break;
            }
            items.Add(Marshal.PtrToStringAnsi(itemPtr));
        }
        return items.ToArray();
    }

    /// <summary>
    /// Reads size elements laid out one after the other (IntPtr or a sequential struct).
    /// </summary>
    public static T[] ConvertPtrToArray<T>(int size, IntPtr arrayPtr) {
        // A zero pointer gives an empty array, whatever size says.
        T[] items = new T[arrayPtr == IntPtr.Zero ? 0 : size];
        // IntPtr elements are read directly and stepped by pointer size; structs are stepped by
        // their marshaled size.
        int stride = typeof(T) == typeof(IntPtr) ? IntPtr.Size : Marshal.SizeOf<T>();
        for (int i = 0; i < items.Length; i++) {
            IntPtr itemPtr = IntPtr.Add(arrayPtr, i * stride);
            items[i] = typeof(T) == typeof(IntPtr) ? (T)(object)Marshal.ReadIntPtr(itemPtr) : Marshal.PtrToStructure<T>(itemPtr);
        }
        return items;
    }

    /// <summary>
    /// Reads a null-terminated array of native pointers, turning each into a managed object.
    /// </summary>
    public static T[] ConvertPtrToArray<T>(IntPtr arrayPtr, Func<IntPtr, T> convert) {
        List<T> items = new List<T>();
        if (arrayPtr == IntPtr.Zero) {
            return items.ToArray();
        }
        for (int i = 0; ; i++) {
            IntPtr itemPtr = Marshal.ReadIntPtr(arrayPtr, i * IntPtr.Size);
            if (itemPtr == IntPtr.Zero) {
                break;
            }
            items.Add(convert(itemPtr));
        }
        return items.ToArray();
    }

    public static IntPtr ConvertDictionaryToPtr(Dictionary<string, string> dictionary) {
        List<string> keys = new List<string>();
        List<string> values = new List<string>();
        if (dictionary != null) {
            foreach (KeyValuePair<string, string> entry in dictionary) {
                keys.Add(entry.Key);
                values.Add(entry.Value);
            }
        }
        // length counts the keys, and both arrays are also null-terminated; a null value goes over
        // as empty text.
        NimbleBridge_Map map = new NimbleBridge_Map();
        map.length = keys.Count;
        map.keys = ConvertArrayToPtr(keys);
        map.values = ConvertArrayToPtr(values);
        IntPtr mapPtr = Marshal.AllocHGlobal(Marshal.SizeOf<NimbleBridge_Map>());
        // false because the block is freshly allocated and holds nothing to free.
        Marshal.StructureToPtr(map, mapPtr, false);
        return mapPtr;
    }

    public static Dictionary<string, string> ConvertPtrToDictionary(IntPtr mapPtr) {
        Dictionary<string, string> dictionary = new Dictionary<string, string>();
        if (mapPtr == IntPtr.Zero) {
            return dictionary;
        }
        NimbleBridge_Map map = Marshal.PtrToStructure<NimbleBridge_Map>(mapPtr);
        string[] keys = ConvertPtrToArray(map.keys);
        string[] values = ConvertPtrToArray(map.values);
        // Stops at the shortest of length and the two arrays; a repeated key keeps its last value.
        for (int i = 0; i < map.length && i < keys.Length && i < values.Length; i++) {
            dictionary[keys[i]] = values[i];
        }
        return dictionary;
    }

    /// <summary>
    /// Only for arrays made by ConvertArrayToPtr. Each string is freed with FreeHGlobal, so
    /// native-owned arrays must never come here.
    /// </summary>
    public static void DisposeStringArrayPtr(IntPtr arrayPtr) {
        if (arrayPtr == IntPtr.Zero) {
            return;
        }
        for (int i = 0; ; i++) {
            IntPtr itemPtr = Marshal.ReadIntPtr(arrayPtr, i * IntPtr.Size);
            if (itemPtr == IntPtr.Zero) {
                break;
            }
            Marshal.FreeHGlobal(itemPtr);
        }
        Marshal.FreeHGlobal(arrayPtr);
    }

    public static void DisposeMapPtr(IntPtr mapPtr) {
        if (mapPtr == IntPtr.Zero) {
            return;
        }
        // The map's arrays are freed before the block that holds their pointers.
        NimbleBridge_Map map = Marshal.PtrToStructure<NimbleBridge_Map>(mapPtr);
        DisposeStringArrayPtr(map.keys);
        DisposeStringArrayPtr(map.values);
        Marshal.FreeHGlobal(mapPtr);
    }

    public static double DateTimeToUnixTimeStamp(DateTime dateTime) {
        // Times of unspecified kind are treated as local and made universal first; a time 90
        // seconds after the epoch gives 90.0.
        return (dateTime.ToUniversalTime() - UnixEpoch).TotalSeconds;
    }

    public static DateTime? UnixTimeStampToDateTime(double unixTimeStamp) {
        // The result is in local time and is never null here. Values outside the range DateTime
        // can hold throw.
        return UnixEpoch.AddSeconds(unixTimeStamp).ToLocalTime();
    }
}
