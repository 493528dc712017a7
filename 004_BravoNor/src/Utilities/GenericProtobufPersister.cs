/*
 * Persists one object of type T as protobuf-style bytes at a full path that is resolved once, in
 * the constructor. Loading uses the injected ISerializationPlatform to fill a fresh instance in
 * place. Failures are logged and replaced with a new instance, and writes clear the read-only flag
 * before overwriting.
 */
using System;
using BravoNor.Engine;
using BravoNor.Engine.Dtos;
using UnityEngine;

namespace BravoNor.Utilities
{
	public class GenericProtobufPersister<T> : Persister<T>
        where T: new()
	{
		/// <summary>
		/// Fixed for the persister's lifetime; the relative path is never re-resolved.
		/// </summary>
		private readonly string fullPath;

		[Inject] public FileSystem FileSystem { private get; set; }
		[Inject] public ISerializationPlatform SerializationPlatform { private get; set; }
		[Inject] public ChannelLogger ChannelLogger { private get; set; }

		/// <summary>
		/// A PersistentFilePathGenerator, when given, decides the full path; otherwise the relative
		/// path is appended directly to persistentDataPath.
		/// </summary>
		public GenericProtobufPersister(string pathRelativeToPersistentDataPath,
			PersistentFilePathGenerator persistentFilePathGenerator = null)
		{
			fullPath = persistentFilePathGenerator != null
                ? persistentFilePathGenerator.GenerateFullPath(pathRelativeToPersistentDataPath)
			    : GenerateDefaultFullPath(pathRelativeToPersistentDataPath);
		}

		private static string GenerateDefaultFullPath(string pathRelativeToPersistentDataPath)
		{
			return UnityEngine.Application.persistentDataPath + pathRelativeToPersistentDataPath;
		}

		/// <summary>
		/// Sets the dependencies by hand instead of through injection, for callers outside the
		/// injector.
		/// </summary>
		public static GenericProtobufPersister<T> GetInstance(string pathRelativeToPersistentDataPath,
			FileSystem fileSystem,
			ISerializationPlatform serializationPlatform, ChannelLogger channelLogger)
		{
			return new GenericProtobufPersister<T>(pathRelativeToPersistentDataPath)
			{
				FileSystem = fileSystem,
				SerializationPlatform = serializationPlatform,
				ChannelLogger = channelLogger
			};
        }

		/// <summary>
		/// Deserialize fills an existing instance, so one is created before it is called.
		/// </summary>
		public virtual T LoadOrCreate()
		{
			T item;
			if (FileSystem.FileExists(fullPath))
			{
				byte[] bytes = FileSystem.LoadFileBinary(fullPath);
				try
				{
					// Value types start from default(T); reference types get a new instance
					// through the new() constraint.
					item = default(T) != null ? default(T) : new T();
                    SerializationPlatform.Deserialize(bytes, item);
				}
				catch (Exception exception)
				{
                    // The partly filled instance is dropped and replaced with a fresh one after
                    // logging.
                    ChannelLogger.LogError("PERSISTENCE", "Exception during loadOrCreate of: " + fullPath + "\n" + exception.ToString());
					item = default(T) != null ? default(T) : new T();
				}
			}
			else
			{
                item = default(T) != null ? default(T) : new T();
			}

			return item;
		}

		public virtual void Write(T item)
		{
			// Serialization runs before any file-system call, so a failure leaves the disk
			// untouched.
			byte[] text = SerializationPlatform.Serialize(item);
			string directory = FileSystem.GetDirectoryForFile(fullPath);
			FileSystem.CreateDirectory(directory);

			if (FileSystem.FileExists(fullPath))
			{
				FileSystem.SetIsReadOnly(fullPath, false);
			}

			FileSystem.WriteAllBytesToFile(fullPath, text);
		}

		/// <summary>
		/// Deletion happens only when both the directory and the file exist.
		/// </summary>
		public virtual void Delete()
		{
			if (!FileExists())
				return;

			FileSystem.SetIsReadOnly(fullPath, false);
			FileSystem.DeleteFile(fullPath);
		}

		public virtual bool FileExists()
		{
			string directory = FileSystem.GetDirectoryForFile(fullPath);

			return FileSystem.DirectoryExists(directory) && FileSystem.FileExists(fullPath);
		}
	}
}
