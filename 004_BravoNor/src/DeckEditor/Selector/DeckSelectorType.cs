/*
 * A Flags enum where each base state has its own bit, plus combined masks.
 */
using System;

namespace BravoNor.DeckEditor.Selector
{
    [Flags]
    public enum DeckSelectorType
    {
        None = 0 << 0,
        Create = 1 << 0,
        New = 1 << 1,
        Normal = 1 << 2,
        Invalid = 1 << 3,
        Locked = 1 << 4,
        Selected = 1 << 5,
        NewMask = New,
        /// <summary>
        /// EditMask and DeleteMask are both Normal | Invalid = 4 | 8 = 12. For example, Normal |
        /// Selected (36) &amp; 12 = 4, which is non-zero. Because the two masks share the value 12,
        /// Enum.ToString may return either name.
        /// </summary>
        EditMask = Normal | Invalid,
        SelectMask = Normal | Selected,
        DeleteMask = Normal | Invalid,
    }
}
