using System.Linq;
using BravoNor.CardInspection;
using BravoNor.CollectionScreen;
using BravoNor.Common;
using BravoNor.Inventory;
using BravoNor.UI;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

namespace BravoNor.Tests.Collection
{
    /// <summary>
    /// A card's inspection as the collection opens it (a tap on the card, then on its info button),
    /// in the running app: the overlay loads over the collection with the card's panel.
    /// </summary>
    [Collection(AppStartFirst.Collection)]
    public class CardInspectionTests
    {
        static void Tap(GameObject target)
        {
            ExecuteEvents.Execute<IPointerClickHandler>(target, new PointerEventData(EventSystem.current), ExecuteEvents.pointerClickHandler);
        }

        [Fact]
        public void The_info_button_of_a_card_in_the_collection_opens_its_inspection()
        {
            using (var app = new RunningApp())
            {
                app.Get<ShowCollectionScreenSignal>().Dispatch();
                Assert.True(RunningApp.RunFramesUntil(() => CollectionScreenTests.ShownCards().ContainsKey(101), 20), "the collection lists cards");
                RunningApp.RunFramesUntil(() => false, 1);
                var card = Object.FindObjectsOfType<AutomationFindable>().First(f => f.AutomationId == "card_101").GetComponentInChildren<CollectionCardFrameView>();
                Tap(card.gameObject);
                RunningApp.RunFramesUntil(() => false, 1);
                Tap(card.ButtonUnderlay.AllButtons.First(b => b.gameObject.activeSelf).gameObject);
                Assert.True(RunningApp.RunFramesUntil(() => Object.FindObjectsOfType<CardInspectionPanelView>().Any(p => p.InspectedCardId == 101), 10), "the card is inspected");
                RunningApp.RunFramesUntil(() => false, 1);
                var panel = Object.FindObjectsOfType<CardInspectionPanelView>().Single(p => p.InspectedCardId == 101);
                // The card's name (its localization key's text) and the copies the player owns.
                Assert.Contains("Sprout", panel.CardNameLabelUI.text);
                int owned = app.Get<PlayerInventoryHolder>().GetLocalPlayerInventory().Cards[101];
                Assert.Equal("x" + owned, panel.CardCountLabel.text);
                Assert.NotNull(Object.FindObjectOfType<CollectionScreenView>());
            }
        }
    }
}
