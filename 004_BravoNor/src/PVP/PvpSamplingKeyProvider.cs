/*
 * Supplies the sampling key for PvP. It takes the default provider's key for the local player and,
 * when the opponent is tracked, returns the smaller of that key and the opponent's tracking
 * sampling key.
 */
using Lanronix.Copernicus;
using UnityEngine;
using BravoNor.Multiplayer.Networking;
using BravoNor.Core.Utilities;

namespace BravoNor.PVP {
    	public class PvpSamplingKeyProvider : SamplingKeyProvider
    	{
    		[Inject]
    		public SamplingKeyProvider DefaultSamplingKeyProvider { private get; set; }
    
    		[Inject]
    		public PvpModel PvpModel { private get; set; }
    
    		public double GetSamplingKey()
    		{
    			var localPlayerKey = DefaultSamplingKeyProvider.GetSamplingKey();
    			
    			var opponentIsTracked = PvpModel.IsOpponentTracked();
    			if (!opponentIsTracked)
    			{
    				return localPlayerKey;
    			}
    
    			var opponentKey = PvpModel.OpponentSelectionData.TrackingSamplingKey;
    			// Lower of the two keys. For example, local 0.7 and opponent 0.3 give 0.3. When
    			// the keys are equal, the local key is returned, which has the same value.
    			var lowestKey = (localPlayerKey > opponentKey) ? opponentKey : localPlayerKey;
    			return lowestKey;
    		}
    
    		double GetLocalPlayerSamplingKey()
    		{
    			return PvpModel.PlayerSelectionData.TrackingSamplingKey;
    		}
    	}
}
