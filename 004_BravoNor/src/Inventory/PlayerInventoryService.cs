/*
 * Marks packs as opened and reports the outcome through a boolean callback.
 */
using System;

using BravoNor.Game;
using BravoNor.Identity;
using BravoNor.Engine.Data;

namespace BravoNor.Inventory
{
    public interface PlayerInventoryService
    {
        void MarkPacksOpened(Action<bool> onCompletion);
    }
}
