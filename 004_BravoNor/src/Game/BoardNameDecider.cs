/*
 * Picks the board name from the current node's config by the local player's side. It returns the
 * plants board name when the player chose plants and the zombies board name otherwise. With no
 * current config it returns an empty string.
 */
using BravoNor.Core.Data;

namespace BravoNor.Game
{
	public class BoardNameDecider
	{
	    [Inject]
	    public CurrentNodeConfigGrabber Graboid
	    {
	        private get;
	        set;
	    }
	    
        [Inject]
	    public GameConfig GameConfig
        {
            private get;
            set;
        }
        
		public virtual string Decide()
		{
		    NodeConfig config = this.Graboid.GrabCurrentConfig();
		    if(config == null)
		    {
		        return string.Empty;
		    }
			if(this.GameConfig.LocalPlayerChosePlants())
			{
			    return config.BoardConfig.PlantsBoardName;
			}
			return config.BoardConfig.ZombiesBoardName;
		}
	}
}
