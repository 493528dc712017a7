// Stand-in for the engine's device and platform classes (SystemInfo, DeviceType, Profiler, AndroidJavaObject,
// AndroidJavaClass): the headless player runs on this machine; there is no Java VM outside the Android player.
using System;
using System.Runtime.InteropServices;

namespace UnityEngine
{
    public enum DeviceType
    {
        Unknown = 0,
        Handheld = 1,
        Console = 2,
        Desktop = 3
    }

    public static class SystemInfo
    {
        public static string deviceModel { get { return RuntimeInformation.OSArchitecture + " " + RuntimeInformation.OSDescription; } }
        public static string deviceName { get { return Environment.MachineName; } }
        public static string operatingSystem { get { return RuntimeInformation.OSDescription; } }
        public static DeviceType deviceType { get { return DeviceType.Desktop; } }
        public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024)); } }
    }

    public static class Profiler
    {
        public static uint GetMonoHeapSize() { return (uint)Math.Min(uint.MaxValue, GC.GetGCMemoryInfo().HeapSizeBytes); }
        public static uint GetMonoUsedSize() { return (uint)Math.Min(uint.MaxValue, GC.GetTotalMemory(false)); }
        public static uint GetTotalAllocatedMemory() { return (uint)Math.Min(uint.MaxValue, Environment.WorkingSet); }
    }

    // The Java side answers only the device calls the app makes (the current activity, its content resolver and file
    // folders, the device's ANDROID_ID and default locale), from this machine and the run folder, and the local-notification
    // plugin's calls (LocalNotificationScheduler.cs); any other class or method throws as outside the Android player.
    public class AndroidJavaObject : IDisposable
    {
        private readonly string ClassName;
        private readonly string Value;

        /// <summary>
        /// Constructor arguments are ignored in this stub, whereas Unity passes them to the Java
        /// constructor.
        /// </summary>
        public AndroidJavaObject(string className, params object[] args)
        {
            if (className != "com.unity3d.player.UnityPlayer" && className != "android.provider.Settings$Secure"
                && className != "java.util.Locale" && !LocalNotificationScheduler.IsNamed(className))
            {
                throw NoJava(className);
            }
            ClassName = className;
        }

        private AndroidJavaObject(string className, string value, bool device)
        {
            ClassName = className;
            Value = value;
        }

        internal static UnityException NoJava(string what)
        {
            return new UnityException("Java classes are only available on the Android player (" + what + ").");
        }

        public T Call<T>(string methodName, params object[] args)
        {
            return (T)Answer(ClassName + "." + methodName, args);
        }

        public void Call(string methodName, params object[] args) { Answer(ClassName + "." + methodName, args); }

        public T CallStatic<T>(string methodName, params object[] args) { return Call<T>(methodName, args); }

        public void CallStatic(string methodName, params object[] args) { Answer(ClassName + "." + methodName, args); }

        /// <summary>
        /// The field name is answered through the same table as a method call, whereas Unity reads
        /// a static Java field.
        /// </summary>
        public T GetStatic<T>(string fieldName) { return Call<T>(fieldName); }

        private object Answer(string member, object[] args)
        {
            if (LocalNotificationScheduler.IsNamed(ClassName))
            {
                return LocalNotificationScheduler.Call(member.Substring(ClassName.Length + 1), args);
            }
            switch (member)
            {
                case "com.unity3d.player.UnityPlayer.currentActivity":
                    return new AndroidJavaObject("android.app.Activity", null, true);
                case "android.app.Activity.getContentResolver":
                    return new AndroidJavaObject("android.content.ContentResolver", null, true);
                case "android.app.Activity.getFilesDir":
                    return Folder(System.IO.Path.Combine(Application.persistentDataPath, "files"));
                case "android.app.Activity.getExternalFilesDir":
                    return Folder(Application.persistentDataPath);
                case "android.app.Activity.moveTaskToBack":
                    return true;
                case "java.io.File.getAbsolutePath":
                    return Value;
                case "android.provider.Settings$Secure.getString":
                    return "android_id".Equals(args[1]) ? AndroidId() : null;
                case "java.util.Locale.getDefault":
                    return new AndroidJavaObject("java.util.Locale", null, true);
                case "java.util.Locale.getLanguage":
                    return System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
                case "java.util.Locale.getCountry":
                    string name = System.Globalization.CultureInfo.CurrentCulture.Name;
                    return name.Contains("-") ? name.Substring(name.IndexOf('-') + 1) : string.Empty;
            }
            throw NoJava(member);
        }

        // The app's folders exist from its install on.
        private static AndroidJavaObject Folder(string path)
        {
            System.IO.Directory.CreateDirectory(path);
            return new AndroidJavaObject("java.io.File", path, true);
        }

        // ANDROID_ID: 64 random bits in hex, made on the device's first start and kept in the run folder.
        private static string AndroidId()
        {
            string file = System.IO.Path.Combine(Application.persistentDataPath, "android_id");
            if (!System.IO.File.Exists(file))
            {
                System.IO.Directory.CreateDirectory(Application.persistentDataPath);
                System.IO.File.WriteAllText(file, ((ulong)new System.Random().NextInt64()).ToString("x16"));
            }
            return System.IO.File.ReadAllText(file);
        }

        /// <summary>
        /// This does nothing in this stub, whereas Unity releases the reference to the Java object
        /// here.
        /// </summary>
        public void Dispose()
        {
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}
