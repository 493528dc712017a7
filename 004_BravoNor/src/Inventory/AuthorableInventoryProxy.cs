/*
 * Injectable PlayerInventoryHolder that forwards each call to the AuthorableInventoryHolder
 * currently linked to it.
 */
using BravoNor.Engine.Data;
using UnityEngine;

namespace BravoNor.Inventory {
    public class AuthorableInventoryProxy : PlayerInventoryHolder {
        /// <summary>
        /// Set by the holder's Start and cleared in its OnDestroy; every method dereferences it, so
        /// calls outside that window throw NullReferenceException.
        /// </summary>
        public AuthorableInventoryHolder Holder;

        public bool HasLocalPlayerInventory() {
            return Holder.HasLocalPlayerInventory();
        }

        public PlayerInventory GetLocalPlayerInventory() {
            return Holder.GetLocalPlayerInventory();
        }

        public void SetLocalPlayerInventory(PlayerInventory inventory) {
            Holder.SetLocalPlayerInventory(inventory);
        }

        public void ClearLocalPlayerInventory() {
            Holder.ClearLocalPlayerInventory();
        }

        public bool IsDirty() {
            return Holder.IsDirty();
        }

        public void MarkDirty(bool dirty) {
            Holder.MarkDirty(dirty);
        }
    }
}
