/*
 * Moves the PvP mode and faction between the local data store and memory, where the mode lives on
 * PvpModel and the faction on GameConfig's player selection data. LoadSelections copies the stored
 * values into memory, and SaveSelections copies the memory values back and persists them.
 * ResetSelections writes the defaults to storage only and leaves the in-memory values as they are.
 * PersistMode and PersistFaction parse strings into the in-memory values only, so nothing reaches
 * storage until SaveSelections runs.
 */
using BravoNor.Engine;
using BravoNor.Game;
using BravoNor.LocalDataStore;
using System;
using UnityEngine;
using BravoNor.Multiplayer.Networking;
using BravoNor.Engine.Data;

namespace BravoNor.PVP {
    	public class PvpSelectionPersister
    	{
    		[Inject]
    		public PvpModel PvpModel { private get; set; }
    
    		[Inject]
    		public GameConfig Config { private get; set; }
    
    		[Inject]
    		public LocalDataProvider LocalDataProvider { private get; set; }
    
    		public virtual void LoadSelections()
    		{
    			var localData = LocalDataProvider.GetLocalData();
    			PvpModel.Mode = localData.PvpMode;
    			Config.PlayerSelectionData.Faction = localData.PvpFaction;
    		}
    
    		public virtual void SaveSelections()
    		{
    			var localData = LocalDataProvider.GetLocalData();
    			localData.PvpMode = PvpModel.Mode;
    			localData.PvpFaction = Config.PlayerSelectionData.Faction;
    			LocalDataProvider.PersistLocalData();
    		}
    
    		/// <summary>
    		/// Only the stored copy is reset. PvpModel.Mode and the config faction keep their
    		/// current values until the next LoadSelections.
    		/// </summary>
    		public virtual void ResetSelections()
    		{
    			const FactionType defaultFaction = FactionType.All;
    			const PvpMode defaultMode = PvpMode.None;
    
    			var localData = LocalDataProvider.GetLocalData();
    			localData.PvpMode = defaultMode;
    			localData.PvpFaction = defaultFaction;
    
    			LocalDataProvider.PersistLocalData();
    		}
    
    		public void PersistMode(string modeString)
    		{
    			// Enum.Parse is case-sensitive here. It throws ArgumentNullException for null and
    			// ArgumentException for an empty string or an unknown name. A numeric string such
    			// as "7" parses even when no member has that value.
    			var mode = (PvpMode) Enum.Parse(typeof(PvpMode), modeString);
    			PvpModel.Mode = mode;
    		}
    
    		public virtual PvpMode GetMode()
    		{
    			return PvpModel.Mode;
    		}
    
    		public void PersistFaction(string factionString)
    		{
    			// Same parsing rules as PersistMode. The faction goes into GameConfig, not
    			// PvpModel.
    			var factionType = (FactionType) Enum.Parse(typeof(FactionType), factionString);
    			Config.PlayerSelectionData.Faction = factionType;
    		}
    
			public virtual FactionType GetFaction()
    		{
    			return (Config.PlayerSelectionData.Faction);
    		}
    
    		/// <summary>
    		/// FactionType.All is the "nothing chosen" value, which ResetSelections also stores.
    		/// </summary>
    		public bool HasSelectedFaction()
    		{
    			return (Config.PlayerSelectionData.Faction != FactionType.All);
    		}
    	}
}
