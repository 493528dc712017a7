/*
 * A base class for persisters that store one file per player data location. Subclasses name the
 * file. The persister asks GenericProtobufPersister for a delegate on first use, with the player
 * data base path joined to that name. Load, write and delete log the file name at verbose level
 * first, then forward to the delegate.
 */
using System;
using BravoNor.Engine;
using BravoNor.Engine.Dtos;
using BravoNor.Utilities;

namespace BravoNor.Identity {
    
    public abstract class AbstractIdentityBasedPersister<T> : Persister<T> where T : new() {
        [Inject]
        public PlayerDataStoreLocator PlayerDataStoreLocator { protected get; set; }
        [Inject]
        public FileSystem FileSystem { private get; set; }
        [Inject]
        public ISerializationPlatform SerializationPlatform { private get; set; }
        [Inject]
        public ChannelLogger ChannelLogger { protected get; set; }

        /// <summary>
        /// The path is fixed when this field is first set, so a later change of base path does not
        /// affect it.
        /// </summary>
        private GenericProtobufPersister<T> IdentityAwarePersister;
        
        protected abstract String GetFileName();

        private GenericProtobufPersister<T> GetPersister() {
            if (IdentityAwarePersister == null) {
                IdentityAwarePersister = GenericProtobufPersister<T>.GetInstance( 
                    PathForFile(),
                    FileSystem,
                    SerializationPlatform,
                    ChannelLogger
                );
            }
            return IdentityAwarePersister;
        }

        private String PathForFile() {
            // The base path and the file name are joined with no separator, so the base path must
            // end with one if one is needed.
            return PlayerDataStoreLocator.GetBasePath() + GetFileName();
        }


        // Persister members =================================
        public virtual T LoadOrCreate() {
            ChannelLogger.LogVerbose("PERSISTENCE", $"LoadOrCreate: {GetFileName()}");
            return GetPersister().LoadOrCreate();
        }

        public virtual void Write(T item) {
            ChannelLogger.LogVerbose("PERSISTENCE", $"Write: {GetFileName()}");
            GetPersister().Write(item);
        }

        public virtual void Delete() {
            ChannelLogger.LogVerbose("PERSISTENCE", $"Delete: {GetFileName()}");
            GetPersister().Delete();
        }

        /// <summary>
        /// Unlike the other operations, this one writes no log entry.
        /// </summary>
        public virtual bool FileExists() {
            return GetPersister().FileExists();
        }


    }
}
