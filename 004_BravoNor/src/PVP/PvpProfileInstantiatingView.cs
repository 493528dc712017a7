/*
 * Creates a single PvpProfileView from a prefab under ProfileViewParent and forwards profile data
 * to it. The instance is created lazily and only once, in Awake or on the first data call,
 * whichever comes first.
 */
using BravoNor.Utilities;
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI;

namespace BravoNor.PVP
{
    public class PvpProfileInstantiatingView : View
    {
        public GameObject ProfileViewPrefab;
        public RectTransform ProfileViewParent;
        public bool AutoPopulateWithLocalPlayersProfile;

        private PvpProfileView ProfileViewInstance;
        
        protected override void Awake()
        {
            base.Awake();
            // Created in Awake so the profile appears even if no data is ever supplied.
            EnsureProfileViewInstanceExists();
        }

        private void EnsureProfileViewInstanceExists()
        {
            if(ProfileViewInstance == null)
            {
                GameObject instance = Instantiate(ProfileViewPrefab);
                // Passing false keeps the prefab's local layout values relative to the new parent
                // instead of preserving its world position.
                instance.transform.SetParent(ProfileViewParent, false);
                // The prefab's root object must carry a PvpProfileView component, or later calls
                // will fail.
                ProfileViewInstance = instance.GetComponent<PvpProfileView>();
            }
        }

        public void SetProfileViewData(PvpRankProfileData profileData)
        {
            // Guards against SetProfileViewData arriving before Awake has run on this object.
            EnsureProfileViewInstanceExists();
            ProfileViewInstance.SetData(profileData);
        }
    }
}
