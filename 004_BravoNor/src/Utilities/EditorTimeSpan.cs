/*
 * Stores a TimeSpan as five integer fields that Unity can serialize and edit, and converts
 * implicitly to and from TimeSpan. Building from a TimeSpan splits it into its components and
 * keeps the span. Each property setter marks the kept span as stale, so converting back rebuilds
 * it from the five fields.
 */
using System;
using UnityEngine;
using UnityEngine.Serialization;

namespace BravoNor.Utilities
{
    [Serializable]
    public struct EditorTimeSpan
    {
        /// <summary>
        /// These fields are not serialized, so after Unity loads the struct they are defaults. The
        /// first conversion then rebuilds the span from the saved fields.
        /// </summary>
        [NonSerialized]
        private bool CreatedTimeSpan;
        [NonSerialized]
        private TimeSpan TimeSpan;

        /// <summary>
        /// FormerlySerializedAs lets Unity load values that were saved under the older field names
        /// into these fields.
        /// </summary>
        [FormerlySerializedAs("DaysInternal")]
        [SerializeField]
        private int Days;

        [SerializeField]
        [FormerlySerializedAs("HoursInternal")]
        private int Hours;

        [FormerlySerializedAs("MinutesInternal")]
        [SerializeField]
        private int Minutes;

        [SerializeField]
        [FormerlySerializedAs("SecondsInternal")]
        private int Seconds;

        [SerializeField]
        [FormerlySerializedAs("MillisecondsInternal")]
        private int Milliseconds;

        public EditorTimeSpan(TimeSpan span)
        {
            Days = span.Days;
            Hours = span.Hours;
            Minutes = span.Minutes;
            Seconds = span.Seconds;
            Milliseconds = span.Milliseconds;
            CreatedTimeSpan = true;
            TimeSpan = span;
        }

        public int DaysProperty
        {
            get { return Days; }
            set
            {
                // Any edit through a property invalidates the kept span, which is rebuilt on the
                // next conversion.
                CreatedTimeSpan = false;
                Days = value;
            }
        }

        public int HoursProperty
        {
            get { return Hours; }
            set
            {
                CreatedTimeSpan = false;
                Hours = value;
            }
        }

        public int MinutesProperty
        {
            get { return Minutes; }
            set
            {
                CreatedTimeSpan = false;
                Minutes = value;
            }
        }

        public int SecondsProperty
        {
            get { return Seconds; }
            set
            {
                CreatedTimeSpan = false;
                Seconds = value;
            }
        }

        public int MillisecondsProperty
        {
            get { return Milliseconds; }
            set
            {
                CreatedTimeSpan = false;
                Milliseconds = value;
            }
        }

        public static implicit operator TimeSpan(EditorTimeSpan e)
        {
            if (!e.CreatedTimeSpan)
            {
                // new TimeSpan normalizes parts that are out of range: Hours 25 with Minutes 90
                // gives 1 day, 2:30:00.
                e.TimeSpan = new TimeSpan(e.DaysProperty, e.HoursProperty, e.MinutesProperty, e.SecondsProperty, e.MillisecondsProperty);
                e.CreatedTimeSpan = true;
            }
            return e.TimeSpan;
        }

        /// <summary>
        /// Wraps the span with its components already split out and the span kept, so converting
        /// back needs no rebuild.
        /// </summary>
        public static implicit operator EditorTimeSpan(TimeSpan span)
        {
            return new EditorTimeSpan(span);
        }
    }
}
