using System.Collections;
using System.IO;
using LanroNix.Utilities;

namespace Lanronix.Copernicus.Unity
{
	/// <summary>
	/// Keeps each key in its own file under GetBasePath(), named by the prefix and the key: a string
	/// as text, a list of metrics as the serialized array (CopernicusSerializer). Writing one kind
	/// of value drops the other kind kept under the same key.
	/// </summary>
	public abstract class UnityFilePersistor : IPersistor
	{
		private const string TEXT_EXTENSION = ".txt";
		private const string DATA_EXTENSION = ".dat";

		private readonly string Prefix;

		protected UnityFilePersistor(string prefix)
		{
			Prefix = prefix;
		}

		protected virtual string GetBasePath()
		{
			return UnityEngine.Application.persistentDataPath;
		}

		public bool Has(string key)
		{
			return File.Exists(PathFor(key, TEXT_EXTENSION)) || File.Exists(PathFor(key, DATA_EXTENSION));
		}

		public object Read(string key)
		{
			string dataPath = PathFor(key, DATA_EXTENSION);
			if (File.Exists(dataPath))
			{
				using (FileStream stream = File.OpenRead(dataPath))
				{
					return CopernicusSerializer.deserialize(stream);
				}
			}
			string textPath = PathFor(key, TEXT_EXTENSION);
			return File.Exists(textPath) ? File.ReadAllText(textPath) : null;
		}

		public void Write(string key, string value)
		{
			File.Delete(PathFor(key, DATA_EXTENSION));
			File.WriteAllText(PathFor(key, TEXT_EXTENSION), value);
		}

		public void Write(string key, Hashtable[] values)
		{
			File.Delete(PathFor(key, TEXT_EXTENSION));
			using (FileStream stream = File.Create(PathFor(key, DATA_EXTENSION)))
			{
				CopernicusSerializer.serialize(stream, values);
			}
		}

		private string PathFor(string key, string extension)
		{
			string basePath = GetBasePath();
			Directory.CreateDirectory(basePath);
			return Path.Combine(basePath, Prefix + key + extension);
		}
	}
}
