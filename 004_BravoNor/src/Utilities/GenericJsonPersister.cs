/*
 * Loads, writes and deletes one JSON-serialized object of type T, stored at a path under Unity's
 * persistent data folder and accessed through the injected FileSystem.
 */
using System;
using UnityEngine;
using BravoNor.Engine.Data;

namespace BravoNor.Utilities
{
	public class GenericJsonPersister<T> : Persister<T>
        where T: new()
	{
		public readonly string PathRelativeToPersistentDataPath;

		[Inject] public FileSystem FileSystem { private get; set; }
		[Inject] public JsonClassDeserializationWrapper JsonSerializer { private get; set; }
		
		public GenericJsonPersister(string pathRelativeToPersistentDataPath)
		{
			PathRelativeToPersistentDataPath = pathRelativeToPersistentDataPath;
		}

		/// <summary>
		/// The relative path is appended with no separator, so it must bring its own leading one;
		/// "/settings.json" gives persistentDataPath + "/settings.json".
		/// </summary>
		private string FullFileName()
		{
			return UnityEngine.Application.persistentDataPath + PathRelativeToPersistentDataPath;
		}

		/// <summary>
		/// Never throws on a missing or unreadable file: both cases fall back to a fresh value.
		/// </summary>
		public virtual T LoadOrCreate()
		{
			string file = FullFileName();

			T settings;
			if (FileSystem.FileExists(file))
			{
				string text = FileSystem.LoadFile(file);
                try
				{
					settings = (T)JsonSerializer.Deserialize(typeof(T), text);
				}
				catch (Exception)
				{
					// default(T) is non-null only for value types, so an int gives 0, while a
					// class gets a new instance through the new() constraint.
					settings = default(T) != null ? default(T) : new T();
				}
			}
			else
			{
				settings = default(T) != null ? default(T) : new T();
			}

			return settings;
		}

		public virtual void Write(T item)
		{
			// Serializing first means a serialization failure happens before any directory is
			// created or file touched.
			string text = JsonSerializer.Serialize(typeof(T), item);
			string file = FullFileName();
			string directory = FileSystem.GetDirectoryForFile(file);
			FileSystem.CreateDirectory(directory);

			// Unity marks any files it writes to c:\programdata as readonly & reboot game will break
			if (FileSystem.FileExists(file))
			{
				FileSystem.SetIsReadOnly(file, false);
			}

			FileSystem.WriteAllTextToFile(file, text);
		}

		/// <summary>
		/// Clears the read-only flag before deleting, because a flagged file would otherwise refuse
		/// deletion.
		/// </summary>
		public virtual void Delete()
		{
			if (!FileExists())
				return;

			string file = FullFileName();
			FileSystem.SetIsReadOnly(file, false);
			FileSystem.DeleteFile(file);
		}

		/// <summary>
		/// Checks the directory before the file, so a missing folder gives false.
		/// </summary>
		public virtual bool FileExists()
		{
			string file = FullFileName();
			string directory = FileSystem.GetDirectoryForFile(file);

			return FileSystem.DirectoryExists(directory) && FileSystem.FileExists(file);
		}
	}
}
