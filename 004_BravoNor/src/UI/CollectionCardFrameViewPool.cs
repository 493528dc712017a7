using System.Collections.Generic;
using UnityEngine;

namespace BravoNor.UI
{
    /// <summary>
    /// Reuses card frame views: returned views wait under the unused holder until handed out again.
    /// </summary>
    public class CollectionCardFrameViewPool
    {
        private readonly GameObjectInstantiator Instantiator;
        private readonly GameObject Prefab;
        private readonly GameObject UnusedHolder;
        private readonly List<CollectionCardFrameView> AllViews = new List<CollectionCardFrameView>();
        private readonly List<CollectionCardFrameView> ReturnedViews = new List<CollectionCardFrameView>();

        public CollectionCardFrameViewPool(GameObjectInstantiator instantiator, GameObject prefab, GameObject unusedHolder)
        {
            Instantiator = instantiator;
            Prefab = prefab;
            UnusedHolder = unusedHolder;
        }

        public CollectionCardFrameView GetCardFrameView()
        {
            CollectionCardFrameView view;
            if (ReturnedViews.Count > 0)
            {
                view = ReturnedViews[ReturnedViews.Count - 1];
                ReturnedViews.RemoveAt(ReturnedViews.Count - 1);
            }
            else
            {
                view = Instantiator.InstantiatePrefabWithoutContextAdd(Prefab, UnusedHolder).GetComponent<CollectionCardFrameView>();
                AllViews.Add(view);
            }
            view.gameObject.SetActive(true);
            return view;
        }

        /// <summary>
        /// The view stays active until DeactivateReturnedCards, so a group can return and take
        /// views in one pass without them flickering.
        /// </summary>
        public void ReturnCardFrameView(CollectionCardFrameView view)
        {
            view.transform.SetParent(UnusedHolder != null ? UnusedHolder.transform : null, false);
            ReturnedViews.Add(view);
        }

        public void DeactivateReturnedCards()
        {
            foreach (var view in ReturnedViews)
            {
                view.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Drops the card face sprites from every view made, so the sprites can be unloaded.
        /// </summary>
        public void RemoveSpritesFromCards()
        {
            foreach (var view in AllViews)
            {
                if (view != null)
                {
                    view.SetCardFace(null);
                }
            }
        }

        public void ClearPool()
        {
            foreach (var view in AllViews)
            {
                if (view != null)
                {
                    Object.Destroy(view.gameObject);
                }
            }
            AllViews.Clear();
            ReturnedViews.Clear();
        }
    }
}
