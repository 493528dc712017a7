using System.Collections.Generic;
using System.Linq;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Game;
using BravoNor.Tests.Collection;
using UnityEngine;
using Xunit;

namespace BravoNor.Tests.Game
{
    /// <summary>
    /// A card's view as the match builds it (the app's CardViewFactory with every part), in the
    /// running app.
    /// </summary>
    [Collection(AppStartFirst.Collection)]
    public class CardViewTests
    {
        [Fact]
        public void A_zombie_card_built_for_a_match_gets_its_card_back_target_icon_and_gravestone()
        {
            using (var app = new RunningApp())
            {
                var cards = new List<CardData>();
                app.Get<CardDataProvider>().GetAllCards(cards);
                CardData zombie = cards.First(c => c.Faction == FactionType.Zombies && c.IsFighter);
                var parent = new GameObject("Cards");
                CardView built = null;
                app.Get<CardViewFactory>().CreateCardAsync(zombie.Id, parent, card => built = card);
                // The card is built asynchronously and handed back through the callback, so frames
                // must run; ten frames is the limit before the test fails rather than waiting
                // forever.
                Assert.True(RunningApp.RunFramesUntil(() => built != null, 10), "the card is built");
                var view = (CardViewComponent)built;
                Assert.NotNull(view.GetFrame());
                // Each part must sit directly under its own attachment object, not just exist
                // somewhere in the card.
                Assert.Same(view.CardBackAttachment, ((CardBackViewComponent)view.GetCardBack()).transform.parent.gameObject);
                Assert.Same(view.GravestoneAttachment, ((GravestoneViewComponent)view.GetGravestone()).transform.parent.gameObject);
                Assert.NotNull(view.TargetIconAttachment.GetComponentInChildren<TargetIconViewComponent>());
                // The app keeps running across tests in this collection, so the card's objects are
                // removed here, not left in the scene.
                Object.DestroyImmediate(parent);
            }
        }
    }
}
