/*
 * Supplies the persistent store placement name to the base Draper placement string getter.
 */
using BravoNor.Draper;

namespace BravoNor.Store {
    public class PersistentStoreDraperPlacementAsyncStringGetter : DraperPlacementAsyncStringGetter {
        protected override string GetPlacementName() {
            return DraperPlacementNames.PersistentStore;
        }
    }
}
