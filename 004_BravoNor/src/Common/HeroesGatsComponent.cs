/*
 * Polls GATS once a second, starting one second after Awake. Until the injected client yields a
 * GATSClient, each tick only tries to fetch it; once the client is held, later ticks call its
 * Update.
 */
using LanroNix.Utilities;
using strange.extensions.injector.api;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace BravoNor.Common
{
    public class HeroesGatsComponent : View
    {
        [Inject] public GatsClientInterface GatsClient { private get; set; }

        private GATSClient Gats = null;

        protected override void Awake()
        {
            InvokeRepeating("Refresh", 1, 1);
        }
       
        public void Refresh()
        {
            if (Gats != null)
            {
                Gats.Update();    
            }
            else if (GatsClient != null)
            {
                Gats = GatsClient.GetGats();
            }
        }
    } 
}
