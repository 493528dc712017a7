/*
 * Loads the out-of-currency store screen. As each prefab is instantiated, the attempted SKU and
 * follow-up action set on this screen are copied onto its OutOfCurrencyStoreView. Once loaded, the
 * screen asks for store content before reporting itself ready.
 */
using System;
using UnityEngine;
using BravoNor.Common;
using BravoNor.Store;
using ValidationAndParsing;

namespace BravoNor.Purchasing
{
    public class OutOfCurrencyStoreLoadableScreen : PrefabListLoadableScreen
    {
        [Inject]
        public RequestStoreContentSignal RequestStoreContentSignal { private get; set; }

        /// <summary>
        /// Both fields must be set before loading starts, because they are copied when the prefabs
        /// are instantiated.
        /// </summary>
        public Sku AttemptedSku;
        public Action ActionFromSignal;

        protected override void PrefabInstantiated (string prefabPath, GameObject instantiatedObject)
        {
            var outOfGemsStoreView = instantiatedObject.GetComponent<OutOfCurrencyStoreView> ();
            // Prefabs without the view are left untouched.
            if (null != outOfGemsStoreView) {
                outOfGemsStoreView.AttemptedSku = AttemptedSku;
                outOfGemsStoreView.ActionFromSignal = ActionFromSignal;
            }
        }

        public override void OnScreenLoaded() {
            RequestStoreContentSignal.Dispatch();
            SendScreenReadyNotification();
        }
    }
}
