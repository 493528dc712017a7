// Stand-in for the engine's assets (TextAsset, AudioClip, Resources, ResourceRequest, AssetBundle, AssetBundleRequest,
// AssetBundleManifest). Resources.Load reads the project's data files from every "<part>/Resources/" folder of the
// repository (the path without extension). Headless an asset bundle is a zip archive of its assets; its manifest asset
// "AssetBundleManifest" is JSON: {"bundles": {"<bundle>": {"hash": "<32 hex digits>", "dependencies": ["<bundle>", ...]}}}.
// A file becomes a TextAsset, a Texture2D or Sprite (PNG), a blank Material (".mat"), or a ScriptableObject (JSON of its
// fields; "m_Script" names its class where that is a subclass of the one asked for); engine-only assets (clips, ...) have
// no files and answer null; a prefab is a "<name>.prefab" text file listing its objects' components; an animator
// controller is a "<name>.controller" text file (its states and transitions, see Animation.cs).
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        private readonly byte[] data;
        private IntPtr nativeCopy;

        internal TextAsset(string name, byte[] data)
        {
            this.name = name;
            this.data = data;
        }

        ~TextAsset()
        {
            if (nativeCopy != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(nativeCopy);
            }
        }

        public byte[] bytes
        {
            get { return (byte[])data.Clone(); }
        }

        public string text
        {
            get
            {
                int skip = data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(data, skip, data.Length - skip);
            }
        }

        // The bytes in unmanaged memory, for native loaders; kept until the asset is collected.
        public IntPtr Address
        {
            get
            {
                if (nativeCopy == IntPtr.Zero)
                {
                    nativeCopy = Marshal.AllocHGlobal(Math.Max(1, data.Length));
                    Marshal.Copy(data, 0, nativeCopy, data.Length);
                }
                return nativeCopy;
            }
        }

        public uint Size
        {
            get { return (uint)data.Length; }
        }

        public override string ToString()
        {
            return text;
        }
    }

    public sealed class AudioClip : Object
    {
    }

    internal static class AssetFiles
    {
        // A prefab file ("<name>.prefab") stands for the engine's prefab asset: a line lists the components of the prefab's
        // root object by class name, with the values the prefab sets ("Component, Component(Field=value; Field=value)";
        // '#' starts a comment); a line "Child/Path: Component, ..." lists those of a child object (made on first mention);
        // a child path written with a leading '-' ("-Child/Path: ...") is an object the prefab saves inactive;
        // an empty file is a blank object. A value is a number, text or enum member; for a field of a component type, the
        // path of the object whose component it is ("." for the root) or the Resources path of another prefab; for another
        // asset (an animator controller, a blank ".mat" material), its Resources path; for an event, the call the prefab wires to it
        // ("path>Component.Method", the path optional for the same object, then after a space the argument the call is
        // given, if it takes one from the prefab); for a list or array, its items separated by
        // commas (none for an empty list); a vector is its numbers split by spaces ("400 60"); a text runs to the next ';'
        // and may hold '='; "Field.Member=value" sets a member of the serialized class or struct that the field holds
        // ("List.0.Member" of a list's element).
        private static GameObject MakePrefab(string name, string text)
        {
            GameObject prefab = GameObject.CreateAsset(name);
            var objects = new Dictionary<string, GameObject> { { ".", prefab } };
            var references = new List<KeyValuePair<Component, string[]>>();
            foreach (string raw in text.Split('\n'))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#", StringComparison.Ordinal))
                {
                    continue;
                }
                GameObject target = prefab;
                System.Text.RegularExpressions.Match child = System.Text.RegularExpressions.Regex.Match(line, @"^(-?)([\w/ ]+):");
                if (child.Success)
                {
                    target = PrefabObject(child.Groups[2].Value.Trim(), objects);
                    if (child.Groups[1].Value.Length > 0)
                    {
                        target.activeSelfValue = false;
                    }
                    line = line.Substring(child.Length);
                }
                foreach (System.Text.RegularExpressions.Match entry in System.Text.RegularExpressions.Regex.Matches(line, @"(\w+)\s*(?:\(([^)]*)\))?"))
                {
                    string typeName = entry.Groups[1].Value;
                    Type componentType = FindComponentType(typeName);
                    if (componentType == null)
                    {
                        Debug.LogError("Prefab " + name + ": no component class " + typeName);
                        continue;
                    }
                    Component component = target.GetComponent(componentType) ?? target.AddComponent(componentType);
                    FillSerializedClasses(component);
                    foreach (string assignment in entry.Groups[2].Value.Split(';'))
                    {
                        string[] parts = assignment.Split(new[] { '=' }, 2);
                        if (parts.Length == 2)
                        {
                            references.Add(new KeyValuePair<Component, string[]>(component, new[] { parts[0].Trim(), parts[1].Trim() }));
                        }
                    }
                }
            }
            // Values are set once every object is made, so a field may name an object listed further down.
            foreach (KeyValuePair<Component, string[]> reference in references)
            {
                SetPrefabValue(reference.Key, reference.Value[0], reference.Value[1], objects);
            }
            return prefab;
        }

        // A component class of a loaded assembly or of one they reference (the libraries are loaded on first use).
        private static Type FindComponentType(string typeName)
        {
            return FindType(typeName, typeof(Component));
        }

        private static Type FindType(string typeName, Type baseType)
        {
            var assemblies = new List<System.Reflection.Assembly>(AppDomain.CurrentDomain.GetAssemblies());
            foreach (System.Reflection.AssemblyName reference in assemblies.ToArray().SelectMany(a => a.GetReferencedAssemblies()))
            {
                if (!assemblies.Any(a => a.GetName().Name == reference.Name))
                {
                    try
                    {
                        assemblies.Add(System.Reflection.Assembly.Load(reference));
                    }
                    catch (IOException)
                    {
                    }
                }
            }
            return assemblies
                .SelectMany(a => { try { return a.GetTypes(); } catch (System.Reflection.ReflectionTypeLoadException e) { return e.Types.Where(t => t != null).ToArray(); } })
                .FirstOrDefault(t => t.Name == typeName && baseType.IsAssignableFrom(t) && !t.IsAbstract);
        }

        // As the engine reads a prefab, a serialized text field holds "" and one of a [Serializable] class an object, never null.
        private static void FillSerializedClasses(Component component)
        {
            for (Type t = component.GetType(); t != null && t != typeof(Component); t = t.BaseType)
            {
                foreach (System.Reflection.FieldInfo f in t.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
                {
                    Type ft = f.FieldType;
                    if (ft == typeof(string) && (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !f.IsNotSerialized && !f.IsInitOnly && f.GetValue(component) == null)
                    {
                        f.SetValue(component, string.Empty);
                    }
                    if ((f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !f.IsNotSerialized && !f.IsInitOnly && ft.IsClass && !ft.IsAbstract
                        && ft.IsDefined(typeof(SerializableAttribute), false) && !typeof(Object).IsAssignableFrom(ft) && !typeof(Delegate).IsAssignableFrom(ft)
                        && (ft.Namespace == null || !ft.Namespace.StartsWith("System", StringComparison.Ordinal)) && f.GetValue(component) == null)
                    {
                        f.SetValue(component, Cloner.CreateInstance<object>(ft));
                    }
                }
            }
        }

        private static GameObject PrefabObject(string path, Dictionary<string, GameObject> objects)
        {
            GameObject go;
            if (!objects.TryGetValue(path, out go))
            {
                int slash = path.LastIndexOf('/');
                go = GameObject.CreateAsset(path.Substring(slash + 1));
                go.transform.SetParent(PrefabObject(slash < 0 ? "." : path.Substring(0, slash), objects).transform, false);
                objects[path] = go;
            }
            return go;
        }

        private static void SetPrefabValue(Component component, string member, string value, Dictionary<string, GameObject> objects)
        {
            SetPrefabValue(component, component, member, value, objects);
        }

        // A member "Field.Member" sets a member of the serialized class or struct the field holds (made when null).
        private static void SetPrefabValue(Component component, object target, string member, string value, Dictionary<string, GameObject> objects)
        {
            const System.Reflection.BindingFlags Instance = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic;
            int dot = member.IndexOf('.');
            int index;
            System.Collections.IList items = target as System.Collections.IList;
            if (dot > 0 && items != null && int.TryParse(member.Substring(0, dot), out index))
            {
                // "List.N.Member": a member of the list's element N (elements made up to N).
                while (items.Count <= index)
                {
                    items.Add(Cloner.CreateInstance<object>(target.GetType().GetGenericArguments()[0]));
                }
                object item = items[index];
                SetPrefabValue(component, item, member.Substring(dot + 1), value, objects);
                items[index] = item;
                return;
            }
            if (dot > 0)
            {
                System.Reflection.FieldInfo outer = target.GetType().GetField(member.Substring(0, dot), Instance);
                object holder = outer.GetValue(target) ?? Cloner.CreateInstance<object>(outer.FieldType);
                SetPrefabValue(component, holder, member.Substring(dot + 1), value, objects);
                outer.SetValue(target, holder);
                return;
            }
            System.Reflection.FieldInfo field = target.GetType().GetField(member, Instance);
            System.Reflection.PropertyInfo property = field == null ? target.GetType().GetProperty(member, Instance) : null;
            Type type = field != null ? field.FieldType : property.PropertyType;
            object current = field != null ? field.GetValue(target) : property.GetValue(target);
            Events.UnityEventBase unityEvent = current as Events.UnityEventBase;
            if (unityEvent != null)
            {
                int mark = value.IndexOf('>');
                string[] words = value.Substring(mark + 1).Split(new[] { ' ' }, 2);
                string[] call = words[0].Split('.');
                GameObject owner = mark < 0 ? component.gameObject : objects[value.Substring(0, mark)];
                Component callee = owner.GetComponents<Component>().First(c => c.GetType().Name == call[0]);
                System.Reflection.MethodInfo method = callee.GetType().GetMethod(call[1]);
                object argument = words.Length < 2 ? null : Convert.ChangeType(words[1].Trim(), method.GetParameters()[0].ParameterType, System.Globalization.CultureInfo.InvariantCulture);
                unityEvent.AddPersistent(callee, method, argument);
                return;
            }
            object converted;
            Type element = type.IsArray ? type.GetElementType() : type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>) ? type.GetGenericArguments()[0] : null;
            if (element != null)
            {
                // A list or array: its items, separated by commas.
                object[] values = value.Split(',').Select(v => v.Trim()).Where(v => v.Length > 0).Select(v => PrefabValue(element, v, objects)).ToArray();
                Array array = Array.CreateInstance(element, values.Length);
                Array.Copy(values, array, values.Length);
                converted = type.IsArray ? array : Activator.CreateInstance(type, array);
            }
            else
            {
                converted = PrefabValue(type, value, objects);
            }
            if (field != null)
            {
                field.SetValue(target, converted);
            }
            else
            {
                property.SetValue(target, converted);
            }
        }

        // A value of the given type: a component or object by its path in this prefab, else another prefab or asset by its
        // Resources path; a vector; else a number, text or enum member.
        private static object PrefabValue(Type type, string value, Dictionary<string, GameObject> objects)
        {
            if (typeof(Component).IsAssignableFrom(type) || type == typeof(GameObject))
            {
                GameObject referenced;
                referenced = objects.TryGetValue(value, out referenced) ? referenced : Resources.Load<GameObject>(value);
                return type == typeof(GameObject) ? referenced : referenced.GetComponent(type);
            }
            if (typeof(Object).IsAssignableFrom(type))
            {
                return Resources.Load(value, type);
            }
            if (type == typeof(Vector2) || type == typeof(Vector3))
            {
                float[] n = value.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(v => float.Parse(v, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
                return type == typeof(Vector2) ? (object)new Vector2(n[0], n[1]) : new Vector3(n[0], n[1], n.Length > 2 ? n[2] : 0f);
            }
            return type.IsEnum ? Enum.Parse(type, value) : Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);
        }

        private static readonly string[] imageExtensions = { ".png" };

        // The class an asset's "m_Script" names (full name), as the engine creates the asset's own script class;
        // the requested type when the asset names none.
        private static Type ScriptClass(string json, Type requested)
        {
            JObject fields = JToken.Parse(json) as JObject;
            string script = fields == null ? null : (string)fields["m_Script"];
            if (script == null)
            {
                return requested;
            }
            Type found = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(script)).FirstOrDefault(t => t != null);
            if (found == null || !requested.IsAssignableFrom(found))
            {
                throw new InvalidOperationException("The asset's script " + script + " is no " + requested.FullName);
            }
            return found;
        }

        // Builds an asset of the requested type from a file's bytes, or null when such an asset has no file form.
        internal static Object Make(string name, string extension, byte[] data, Type type)
        {
            extension = extension.ToLowerInvariant();
            if (extension == ".prefab")
            {
                return type == typeof(GameObject) || type == typeof(Object) ? MakePrefab(name, Encoding.UTF8.GetString(data)) : null;
            }
            if (type == typeof(Texture2D) || type == typeof(Texture) || type == typeof(Sprite))
            {
                if (!imageExtensions.Contains(extension))
                {
                    return null;
                }
                Texture2D texture = new Texture2D(1, 1);
                if (!texture.LoadImage(data))
                {
                    return null;
                }
                texture.name = name;
                if (type != typeof(Sprite))
                {
                    return texture;
                }
                Sprite sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
                sprite.name = name;
                return sprite;
            }
            if (extension == ".controller")
            {
                return type.IsAssignableFrom(typeof(RuntimeAnimatorController))
                    ? RuntimeAnimatorController.Parse(name, Encoding.UTF8.GetString(data), behaviour => FindType(behaviour, typeof(StateMachineBehaviour)))
                    : null;
            }
            if (type == typeof(Material) && extension == ".mat")
            {
                // Materials are art: a material file loads as a blank material of its name.
                return new Material((Shader)null) { name = name };
            }
            if (type == typeof(AssetBundleManifest))
            {
                return AssetBundleManifest.Parse(Encoding.UTF8.GetString(data));
            }
            if (typeof(ScriptableObject).IsAssignableFrom(type) && !type.IsAbstract && extension == ".json")
            {
                string json = Encoding.UTF8.GetString(data);
                ScriptableObject so = ScriptableObject.CreateInstance(ScriptClass(json, type));
                JsonUtility.FromJsonOverwrite(json, so);
                so.name = name;
                return so;
            }
            if (type.IsAssignableFrom(typeof(TextAsset)))
            {
                return new TextAsset(name, data);
            }
            return null;
        }
    }

    public class ResourceRequest : AsyncOperation
    {
        internal Object loaded;

        public Object asset
        {
            get { return loaded; }
        }
    }

    public static class Resources
    {
        private static string[] folders;

        private static IEnumerable<string> Folders()
        {
            if (folders == null)
            {
                string root = ProjectFolders.Root;
                folders = root == null
                    ? new string[0]
                    : Directory.GetDirectories(root).Select(d => Path.Combine(d, "Resources")).Where(Directory.Exists).OrderBy(d => d, StringComparer.Ordinal).ToArray();
            }
            return folders;
        }

        private static IEnumerable<string> Candidates(string path)
        {
            string relative = path.Replace('\\', '/').Trim('/');
            foreach (string folder in Folders())
            {
                string full = Path.Combine(folder, relative);
                string dir = Path.GetDirectoryName(full);
                if (!Directory.Exists(dir))
                {
                    continue;
                }
                string fileName = Path.GetFileName(full);
                foreach (string file in Directory.GetFiles(dir).OrderBy(f => f, StringComparer.Ordinal))
                {
                    if (Path.GetFileNameWithoutExtension(file) == fileName && !file.EndsWith(".meta", StringComparison.Ordinal))
                    {
                        yield return file;
                    }
                }
            }
        }

        public static Object Load(string path)
        {
            return Load(path, typeof(Object));
        }

        public static T Load<T>(string path) where T : Object
        {
            return (T)Load(path, typeof(T));
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            if (string.IsNullOrEmpty(path))
            {
                return null;
            }
            foreach (string file in Candidates(path))
            {
                Object asset = AssetFiles.Make(Path.GetFileNameWithoutExtension(file), Path.GetExtension(file), File.ReadAllBytes(file), systemTypeInstance);
                if (asset != null)
                {
                    return asset;
                }
            }
            return null;
        }

        public static ResourceRequest LoadAsync<T>(string path) where T : Object
        {
            return LoadAsync(path, typeof(T));
        }

        public static ResourceRequest LoadAsync(string path, Type type)
        {
            ResourceRequest request = new ResourceRequest();
            request.completing = op => request.loaded = Load(path, type);
            PlayerLoop.AtEndOfFrame(request.Complete);
            return request;
        }

        public static AsyncOperation UnloadUnusedAssets()
        {
            AsyncOperation operation = new AsyncOperation();
            PlayerLoop.AtEndOfFrame(operation.Complete);
            return operation;
        }

        public static Object[] FindObjectsOfTypeAll(Type type)
        {
            return Lifecycle.FindObjects(type, true).ToArray();
        }
    }

    public class AssetBundleRequest : AsyncOperation
    {
        internal Object loaded;

        public Object asset
        {
            get { return loaded; }
        }
    }

    public sealed class AssetBundle : Object
    {
        private readonly Dictionary<string, byte[]> entries = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase);
        private readonly List<Object> loadedAssets = new List<Object>();
        private static readonly List<AssetBundle> loadedBundles = new List<AssetBundle>();
        private string source;

        // Reads a bundle (a zip archive); null when the data is not one, or when a bundle of the same source is loaded.
        internal static AssetBundle FromBytes(byte[] data, string source)
        {
            if (source != null && loadedBundles.Any(b => b.source == source))
            {
                Debug.LogError("The AssetBundle '" + source + "' can't be loaded because another AssetBundle with the same files is already loaded.");
                return null;
            }
            try
            {
                AssetBundle bundle = new AssetBundle { source = source, name = source == null ? string.Empty : Path.GetFileName(source) };
                using (ZipArchive zip = new ZipArchive(new MemoryStream(data), ZipArchiveMode.Read))
                {
                    foreach (ZipArchiveEntry entry in zip.Entries.Where(e => e.Name.Length > 0))
                    {
                        using (Stream s = entry.Open())
                        {
                            MemoryStream copy = new MemoryStream();
                            s.CopyTo(copy);
                            bundle.entries[entry.FullName.ToLowerInvariant()] = copy.ToArray();
                        }
                    }
                }
                loadedBundles.Add(bundle);
                return bundle;
            }
            catch (InvalidDataException)
            {
                return null;
            }
        }

        public static AssetBundle LoadFromFile(string path)
        {
            return File.Exists(path) ? FromBytes(File.ReadAllBytes(path), Path.GetFullPath(path)) : null;
        }

        private string Find(string name)
        {
            string key = name.Replace('\\', '/').ToLowerInvariant();
            if (entries.ContainsKey(key))
            {
                return key;
            }
            return entries.Keys.FirstOrDefault(k => Path.GetFileNameWithoutExtension(k) == key || Path.ChangeExtension(k, null) == key);
        }

        public string[] GetAllAssetNames()
        {
            return entries.Keys.OrderBy(k => k, StringComparer.Ordinal).ToArray();
        }

        public Object LoadAsset(string name)
        {
            return LoadAsset(name, typeof(Object));
        }

        public T LoadAsset<T>(string name) where T : Object
        {
            return (T)LoadAsset(name, typeof(T));
        }

        public Object LoadAsset(string name, Type type)
        {
            string key = Find(name);
            if (key == null)
            {
                return null;
            }
            Object asset = AssetFiles.Make(Path.GetFileNameWithoutExtension(key), Path.GetExtension(key), entries[key], type);
            if (asset != null)
            {
                loadedAssets.Add(asset);
            }
            return asset;
        }

        public AssetBundleRequest LoadAssetAsync<T>(string name) where T : Object
        {
            AssetBundleRequest request = new AssetBundleRequest();
            request.completing = op => request.loaded = LoadAsset(name, typeof(T));
            PlayerLoop.AtEndOfFrame(request.Complete);
            return request;
        }

        public Object[] LoadAllAssets()
        {
            return GetAllAssetNames().Select(n => LoadAsset(n)).Where(a => a != null).ToArray();
        }

        public void Unload(bool unloadAllLoadedObjects)
        {
            if (unloadAllLoadedObjects)
            {
                foreach (Object asset in loadedAssets)
                {
                    Lifecycle.DestroyNow(asset);
                }
            }
            loadedAssets.Clear();
            entries.Clear();
            loadedBundles.Remove(this);
            destroyed = true;
        }
    }

    public sealed class AssetBundleManifest : Object
    {
        private readonly Dictionary<string, Hash128> hashes = new Dictionary<string, Hash128>();
        private readonly Dictionary<string, string[]> dependencies = new Dictionary<string, string[]>();

        internal static AssetBundleManifest Parse(string json)
        {
            AssetBundleManifest manifest = new AssetBundleManifest { name = "AssetBundleManifest" };
            JObject bundles = JObject.Parse(json)["bundles"] as JObject;
            if (bundles != null)
            {
                foreach (JProperty bundle in bundles.Properties())
                {
                    manifest.hashes[bundle.Name] = Hash128.Parse((string)bundle.Value["hash"] ?? string.Empty);
                    JArray deps = bundle.Value["dependencies"] as JArray;
                    manifest.dependencies[bundle.Name] = deps == null ? new string[0] : deps.Select(d => (string)d).ToArray();
                }
            }
            return manifest;
        }

        public string[] GetAllAssetBundles()
        {
            return hashes.Keys.ToArray();
        }

        public Hash128 GetAssetBundleHash(string assetBundleName)
        {
            Hash128 hash;
            return hashes.TryGetValue(assetBundleName, out hash) ? hash : new Hash128();
        }

        public string[] GetAllDependencies(string assetBundleName)
        {
            List<string> all = new List<string>();
            Stack<string> pending = new Stack<string>(GetDirect(assetBundleName));
            while (pending.Count > 0)
            {
                string next = pending.Pop();
                if (!all.Contains(next))
                {
                    all.Add(next);
                    foreach (string d in GetDirect(next))
                    {
                        pending.Push(d);
                    }
                }
            }
            return all.ToArray();
        }

        private string[] GetDirect(string bundle)
        {
            string[] deps;
            return dependencies.TryGetValue(bundle, out deps) ? deps : new string[0];
        }
    }
}
