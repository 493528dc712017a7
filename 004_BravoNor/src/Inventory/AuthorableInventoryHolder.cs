/*
 * Scene component that supplies a player inventory authored in the inspector. On Start it links
 * itself to the injected AuthorableInventoryProxy and builds a PlayerInventory from SparkBalance
 * and CardInventory. The inventory is only rebuilt from those fields; setting, clearing and
 * marking dirty log a warning and change nothing.
 */
using BravoNor.Engine.Data;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace BravoNor.Inventory {
    public class AuthorableInventoryHolder : View {
        [Inject] public AuthorableInventoryProxy Filler { private get; set; }

        PlayerInventory Inventory;

        public int SparkBalance;
        [System.Serializable]
        public struct CardEntry {
            public int CardId;
            public int NumberOwned;
        }
        public System.Collections.Generic.List<CardEntry> CardInventory;

        /// <summary>
        /// Always true, even before Start has built the inventory, when GetLocalPlayerInventory
        /// still returns null.
        /// </summary>
        public bool HasLocalPlayerInventory() {
            return true;
        }

        public PlayerInventory GetLocalPlayerInventory() {
            return Inventory;
        }

        public void SetLocalPlayerInventory(PlayerInventory inventory) {
            Debug.LogWarning("SetLocalPlayerInventory called, and being ignored!");
        }

        public void ClearLocalPlayerInventory() {
            Debug.LogWarning("ClearLocalPlayerInventory called, and being ignored!");
        }

        public bool IsDirty() {
            // Is never dirty
            return false;
        }

        public void MarkDirty(bool dirty) {
            Debug.LogWarning("MarkDirty called, and being ignored!");
        }

        protected override void Start() {
            Filler.Holder = this;

            UpdateInventoryFromInspectorValues();
        }

        protected override void OnDestroy() {
            // Unlinking on destroy stops the proxy from forwarding to a destroyed holder.
            Filler.Holder = null;
        }

        [ContextMenu("Update Inventory From Inspector Values")]
        void UpdateInventoryFromInspectorValues() {
            Inventory = new PlayerInventory();
            Inventory.Sparks = SparkBalance;
            foreach( var entry in CardInventory ) {
                // A later entry with the same CardId overwrites an earlier entry's count.
                Inventory.Cards[entry.CardId] = entry.NumberOwned;
            }
        }
    }
}
