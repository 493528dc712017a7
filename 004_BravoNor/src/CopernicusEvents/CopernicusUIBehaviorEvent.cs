/*
 * Plain data holder for one UI behavior metric event, with a fixed schema version constant.
 */
using BravoNor.Common;

namespace BravoNor.CopernicusEvents {

    public class CopernicusUIBehaviorEvent {
        public const int UIBEHAVIOR_VERSION = 1;
        public UIBehaviorEntrySource EntrySource;
        public UIBehaviorType Type;
        public int TimeEngaged;
        public string Subtype;
    }
}
