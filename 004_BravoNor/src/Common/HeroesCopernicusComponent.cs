/*
 * Unity component that forwards its per-frame Update to the metrics client and saves the client's
 * queue when the application quits. Both calls are skipped until InitializeCopernicusCommand hands
 * the client over.
 */
using strange.extensions.mediation.impl;
using UnityEngine;

namespace BravoNor.Common
{
    public class HeroesCopernicusComponent : MonoBehaviour
    {
        private CopernicusClient CopernicusClient;

        public void SetCopernicusClient(CopernicusClient client)
        {
            CopernicusClient = client;
        }

        public void Update()
        {
            if (CopernicusClient != null)
            {
                CopernicusClient.Update();
            }
        }

        private void OnApplicationQuit()
        {
            if (CopernicusClient != null)
            {
                CopernicusClient.SaveQueue();
            }
        }
    }
}
