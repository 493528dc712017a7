/*
 * Base record that keeps its fields as values keyed by RecordKey in one dictionary, so subclasses
 * expose typed properties over shared getters and the formatter can print every stored entry.
 * Returning the record to the pool empties the bag, so subclasses with other defaults write them
 * back after the base call.
 */
using System.Collections.Generic;
using BravoNor.Engine.Utilities;


namespace BravoNor.Engine.Records
{
    public class DataBagRecord : Record, Poolable
    {
        public RecordType RecordType;

        private readonly Dictionary<RecordKey,object> Data = new Dictionary<RecordKey, object>();

        public virtual void HandleReturnToPool(InstanceManager instanceManager)
        {
            Data.Clear();
        }

        public void SetValue<T>(RecordKey key,T value)
        {
            Data[key] = value;
        }

        public int GetInt(RecordKey key)
        {
            return GetValue( key, 0 );
        }

        /// <summary>
        /// Ids absent from the bag read -1, plain ints read 0 and bools read false.
        /// </summary>
        public int GetEntityId(RecordKey key)
        {
            return GetValue( key, -1 );
        }

        public bool GetBool(RecordKey key)
        {
            return GetValue( key, false );
        }

        public List<T> GetList<T>(RecordKey key)
        {
            if (!Data.ContainsKey(key))
            {
                return null;
            }

            return (List<T>) Data[key];
        }

        /// <summary>
        /// An absent key gives the default; a present value of another type makes the cast throw
        /// InvalidCastException.
        /// </summary>
        public T GetValue<T>(RecordKey key, T defaultValue)
        {
            if (!Data.ContainsKey(key))
            {
                return defaultValue;
            }

            return (T) Data[key];
        }

        /// <summary>
        /// Returns the live dictionary, not a copy, so changes made through it alter the record.
        /// </summary>
        public Dictionary<RecordKey, object> GetDictionary()
        {
            return Data;
        }

        public string ToDebugString()
        {
            return ToDebugString( DefaultEntityStringFormatter.Instance );
        }

        public string ToDebugString(EntityStringFormatter entityFormatter)
        {
            return new DataBagRecordFormatter( this, entityFormatter ).ToString();
        }
    }
}
