/*
 * Builds a serializable snapshot of one Unity GameObject for the automation server. The snapshot
 * holds its id, visible text, world position and image name, whether it can be tapped, and whether
 * input can currently reach it. It also holds card and lane details when the object carries those
 * views. The second constructor runs the Set steps in a fixed order. Position must be filled
 * before the visibility check, because that check projects X, Y and Z through RenderInfo.
 * UpdateRenderInfo runs last, so the raycast uses the caller's render info before it may be
 * replaced with "InputNotifier".
 */
using System;
using System.Collections.Generic;
using BravoNor.Game;
using UnityEngine;
using UnityEngine.UI;
using BravoNor.HeroReward;
using BravoNor.HeadQuarters;
using UnityEngine.EventSystems;
using strange.extensions.context.api;
using BravoNor.Core.Utilities;
using BravoNor.Store;
using BravoNor.Common;

namespace BravoNor.AutomationServer
{
    public class AutomationJsonGameObject
    {
        public string Id;
        public string Text;
        /// <summary>
        /// Whether input would reach this object right now, as worked out by SetVisible; it stays
        /// false unless that check succeeds.
        /// </summary>
        public bool Interactable;
        public float X;
        public float Y;
        public float Z;
        public string Image;
        /// <summary>
        /// Passed in by the caller and given to AutomationGameObjectUtils.GetPoint to turn the
        /// world position into a screen point; overwritten with "InputNotifier" when the object or
        /// an ancestor is a tutorial or narrative input surface.
        /// </summary>
        public string RenderInfo;
        /// <summary>
        /// Reflects only the state of the object's own tap-handling component, whether or not
        /// anything covers it; Interactable covers reachability.
        /// </summary>
        public bool Tappable;
        public AutomationCardInfo CardInfo;
        public AutomationLaneInfo LaneInfo;
        /// <summary>
        /// Neither constructor fills this list, so it stays null unless assigned from outside.
        /// </summary>
        public List<AutomationJsonGameObject> Children;

        /// <summary>
        /// Minimal node with only an id and text; Interactable is set false and every other field
        /// keeps its default.
        /// </summary>
        public AutomationJsonGameObject(string id, string text)
        {
            this.Id = id;
            this.Text = text;
            this.Interactable = false;
        }

        public AutomationJsonGameObject(GameObject gameObject, string renderInfo, BaseContext baseContext, bool isInteractive)
        {
            this.RenderInfo = renderInfo;
            this.SetId(gameObject);
            this.SetText(gameObject);
            this.SetPosition(gameObject);
            this.SetTappable(gameObject);
            this.SetVisible(gameObject, isInteractive);
            this.SetImage(gameObject);
            this.SetCardInfo(gameObject, baseContext);
            this.SetLaneInfo(gameObject, baseContext);
            this.UpdateRenderInfo(gameObject);

        }

        private void SetId(GameObject gameObject)
        {
            Id = AutomationGameObjectUtils.GetId(gameObject);
        }

        private void SetPosition(GameObject gameObject)
        {
            X = gameObject.transform.position.x;
            Y = gameObject.transform.position.y;
            Z = gameObject.transform.position.z;
        }

        /// <summary>
        /// Takes the text from the first matching component in this order, so a phase indicator
        /// wins over any text component on the same object; an object with none gets an empty
        /// string, never null.
        /// </summary>
        private void SetText(GameObject gameObject)
        {
            if (gameObject.GetComponent<PhaseIndicatorViewComponent>() != null)
            {
                Text = gameObject.GetComponent<PhaseIndicatorViewComponent>().GetCurrentPhase().ToString();
            }
            else if (gameObject.GetComponent<Text>() != null)
            {
                Text = gameObject.GetComponent<Text>().text;
            }
            else if (gameObject.GetComponent<TextMesh>() != null)
            {
                Text = gameObject.GetComponent<TextMesh>().text;
            }
            else if (gameObject.GetComponent<TMPro.TextMeshPro>() != null)
            {
                Text = gameObject.GetComponent<TMPro.TextMeshPro>().text;
            }
            else if (gameObject.GetComponent<TMPro.TextMeshProUGUI>() != null)
            {
                Text = gameObject.GetComponent<TMPro.TextMeshProUGUI>().text;
            }
            else
            {
                Text = String.Empty;
            }
        }

        /// <summary>
        /// Starts as true, so objects without any recognized component count as tappable. A Button
        /// is checked first and decides alone: a non-interactable or disabled button is not
        /// tappable. The narrative screen views are consulted only when there is no Button.
        /// </summary>
        private void SetTappable(GameObject gameObject)
        {
            Tappable = true;
            if (gameObject.GetComponent<Button>() != null)
            {
                Button button = gameObject.GetComponent<Button>();
                if (!button.interactable)
                {
                    Tappable = false;
                }
                else
                {
                    Tappable = button.enabled;
                }
            }
            else if (gameObject.GetComponent<NarrativeDismisserView>() != null)
            {
                Tappable = gameObject.GetComponent<NarrativeDismisserView>().Dismissable;
            }
            else if (gameObject.GetComponent<PlantHeadquartersNarrativeScreenView>() != null)
            {
                Tappable = gameObject.GetComponent<PlantHeadquartersNarrativeScreenView>().AllowClick;
            }
            else if (gameObject.GetComponent<ZombieHeadquartersNarrativeScreenView>() != null)
            {
                Tappable = gameObject.GetComponent<ZombieHeadquartersNarrativeScreenView>().AllowClick;
            }
            else if (gameObject.GetComponent<HeroSelectedNarrativeScreenView>() != null)
            {
                Tappable = gameObject.GetComponent<HeroSelectedNarrativeScreenView>().AllowClick;
            }
        }



        /// <summary>
        /// Decides Interactable by asking the UI event system what would be hit at the object's
        /// screen point. With isInteractive false the result is false, and an FTUE message is
        /// interactable exactly when it is not hidden. If RenderInfo is empty or there is no
        /// current EventSystem, the field keeps its false default.
        /// </summary>
        private void SetVisible(GameObject gameObject, bool isInteractive)
        {
            if (isInteractive)
            {
                if (gameObject.GetComponent<FTUEMessageViewComponent>() != null)
                {
                    Interactable = !gameObject.GetComponent<FTUEMessageViewComponent>().IsHidden();
                }
                else
                {
                    if (!string.IsNullOrEmpty(RenderInfo) && EventSystem.current != null)
                    {
                        Vector2? point = AutomationGameObjectUtils.GetPoint(RenderInfo, X, Y, Z);
                        if (point != null)
                        {
                            var ped = new PointerEventData(EventSystem.current);
                            ped.position = point.Value;
                            // A pointerId of -1 is the left mouse button in Unity's pointer input
                            // module, so the raycast behaves like an ordinary click.
                            ped.pointerId = -1;
                            ped.pressPosition = point.Value;
                            var results = new List<RaycastResult>();
                            EventSystem.current.RaycastAll(ped, results);
                            // Store offer views are judged differently: they count as interactable
                            // if any hit is named "Background", whatever object that is.
                            if (gameObject.GetComponent<SingleSkuStoreOfferView>() != null ||
                                gameObject.GetComponent<PackStoreComboOfferView>() != null)
                            {
                                Interactable = false;
                                foreach (var result in results)
                                {
                                    if (result.gameObject != null && result.gameObject.name == "Background")
                                    {
                                        Interactable = true;
                                        break;
                                    }
                                }
                            }
                            else if (results.Count > 0)
                            {
                                // Otherwise the object is reachable only if one of the hits has
                                // the same id, compared through GetId rather than by reference, so
                                // another object sharing that id also matches.
                                Interactable = false;
                                foreach (var result in results)
                                {
                                    if (result.gameObject != null && AutomationGameObjectUtils.GetId(result.gameObject) == AutomationGameObjectUtils.GetId(gameObject))
                                    {
                                        Interactable = true;
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                // With no UI hits at all, the check falls back to physics: a
                                // BoxCollider or BoxCollider2D on the object or on any ancestor
                                // makes it interactable.
                                bool thereIsBoxCollider = IsThereBoxColliderInTree(gameObject);
                                if (thereIsBoxCollider)
                                {
                                    Interactable = true;
                                }
                                else
                                {
                                    Interactable = false;
                                }
                            }
                        }
                        else
                        {
                            // GetPoint gave no screen point for this render info, so the object
                            // cannot be hit.
                            Interactable = false;
                        }
                    }
                }
            }
            else
            {
                Interactable = false;
            }
        }

        /// <summary>
        /// Walks from target up through its parents and stops at the first object with a 3D or 2D
        /// box collider; reaching the root without one returns false.
        /// </summary>
        private bool IsThereBoxColliderInTree(GameObject target)
        {
            bool result = false;
            if (target.GetComponent<BoxCollider>() != null || target.GetComponent<BoxCollider2D>() != null)
            {
                result = true;
            }
            else if (target.transform != null && target.transform.parent != null)
            {
                result = IsThereBoxColliderInTree(target.transform.parent.gameObject);
            }
            return result;
        }
        
        /// <summary>
        /// Records the name of the texture or sprite from the first image component found, checking
        /// RawImage, then Image, then SpriteRenderer. An object with none of these, or with an
        /// empty slot, gets an empty string.
        /// </summary>
        private void SetImage(GameObject gameObject)
        {
            Image = String.Empty;
            if (gameObject.GetComponent<RawImage>() != null)
            {
                var image = gameObject.GetComponent<RawImage>();
                Image = image.texture != null ? image.texture.name : String.Empty;
            }
            else if (gameObject.GetComponent<Image>() != null)
            {
                var image = gameObject.GetComponent<Image>();
                Image = image.mainTexture != null ? image.mainTexture.name : String.Empty;
            }
            else if (gameObject.GetComponent<SpriteRenderer>() != null)
            {
                var image = gameObject.GetComponent<SpriteRenderer>();
                Image = image.sprite != null ? image.sprite.name : String.Empty;
            }
        }

        /// <summary>
        /// A card view on the object itself is described directly. A local hand view is described
        /// by its first card in hand, and an empty or null hand leaves CardInfo null.
        /// </summary>
        private void SetCardInfo(GameObject gameObject, BaseContext baseContext)
        {
            CardInfo = null;
            if (gameObject.GetComponent<CardViewComponent>() != null) 
            {
                CardViewComponent cardView = gameObject.GetComponent<CardViewComponent>();
                CardInfo = new AutomationCardInfo(cardView, baseContext);

            }
            else if (gameObject.GetComponent<LocalSuperblockHandViewComponent>() != null)
            {
                LocalSuperblockHandViewComponent localSuperblockHandView = gameObject.GetComponent<LocalSuperblockHandViewComponent>();
                if (localSuperblockHandView.CardsInHand != null && localSuperblockHandView.CardsInHand.Count > 0)
                {
                    CardInfo = new AutomationCardInfo((CardViewComponent)(object)localSuperblockHandView.CardsInHand[0], baseContext);
                }
            }
        }

        /// <summary>
        /// Only objects with a LaneViewComponent get lane details; the GameObject is passed along
        /// so the lane type can be read from its children.
        /// </summary>
        private void SetLaneInfo(GameObject gameObject, BaseContext baseContext)
        {
            LaneInfo = null;
            if (gameObject.GetComponent<LaneViewComponent>() != null)
            {
                LaneViewComponent laneView = gameObject.GetComponent<LaneViewComponent>();
                LaneInfo = new AutomationLaneInfo(laneView, gameObject, baseContext);
            }
            else
            {
                LaneInfo = null;
            }
        }

        private void UpdateRenderInfo(GameObject gameObject)
        {
            if (RenderShouldBeInputNotifier(gameObject))
            {
                RenderInfo = "InputNotifier";
            }
        }

        /// <summary>
        /// True when the object or any ancestor carries an FTUE message, narrative dismisser or
        /// CrazyDaveView component, or has the id "CombatTutorial". The walk goes upward until one
        /// matches or the root is reached.
        /// </summary>
        private bool RenderShouldBeInputNotifier(GameObject target)
        {
            bool result = false;
            if (target.GetComponent<FTUEMessageViewComponent>() != null)
            {
                result = true;
            }
            else if (target.GetComponent<NarrativeDismisserView>() != null)
            {
                result = true;
            }
            else if (target.GetComponent<CrazyDaveView>() != null)
            {
                result = true;
            }
            else
            {
                string gameObjectName = AutomationGameObjectUtils.GetId(target);
                if (gameObjectName == "CombatTutorial")
                {
                    result = true;
                }
                else if (target.transform != null && target.transform.parent != null)
                {
                    result = RenderShouldBeInputNotifier(target.transform.parent.gameObject);
                }
            }
            return result;
        }
    }
}
