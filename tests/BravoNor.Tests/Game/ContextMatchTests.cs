using System.Linq;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Records;
using Xunit;

namespace BravoNor.Tests.Game
{
    /// <summary>
    /// Matches run by the game context as the program joins it (GameRoot, LocalPveGameContext,
    /// PvEGameContextMapper under the app's bindings): its init commands set the match up from
    /// the node, its start commands start it, and the player behaviours it binds play it.
    /// </summary>
    [Collection("PveMatch")]
    public class ContextMatchTests
    {
        static readonly System.TimeSpan TimeLimit = System.TimeSpan.FromSeconds(60);

        static void AssertWinner(ContextMatch match, LoseRecord lost)
        {
            Assert.NotNull(lost);
            Assert.Contains(lost.TargetId, new[] { match.Model.LocalPlayerId, match.Model.OpponentPlayerId });
            Assert.True(match.Get<EntityModel>().GetEntityById(lost.TargetId).GetComponent<Health>().CalculateHealth() <= 0);
        }

        /// <summary>
        /// Both sides play fighters, each from the deck the node forces on the app's selection
        /// (GameConfig) of its side.
        /// </summary>
        [Fact]
        public void Two_AIs_play_a_match_from_the_game_context_to_a_winner()
        {
            using var match = new ContextMatch(true);
            AssertWinner(match, match.Play(TimeLimit, null));
            var model = match.Get<EntityModel>();
            var node = match.Get<BravoNor.Core.Services.NodeDataService>().GetNode(PveMatch.NodeId);
            var decks = match.Get<BravoNor.Core.Services.DeckDataService>();
            var sides = new[]
            {
                new { Player = match.Model.LocalPlayerId, Deck = decks.GetDeck(node.PlayerConfig.DeckId).MainDeckCardIds },
                new { Player = match.Model.OpponentPlayerId, Deck = decks.GetDeck(node.OpponentConfig.DeckId).MainDeckCardIds },
            };
            var played = match.Get<History>().GetRecords().OfType<PlayCardToLanesRecord>().Select(r => model.GetEntityById(r.CardId)).ToList();
            foreach (var side in sides)
            {
                var guids = played.Where(card => card.GetComponent<Owner>().OwnerId == side.Player).Select(card => card.GetComponent<Card>().Guid).ToList();
                Assert.NotEmpty(guids);
                Assert.All(guids, guid => Assert.Contains(guid, side.Deck));
            }
        }

        /// <summary>
        /// The concede the PvP dialogs send when the opponent is gone (ConcedeForOpponentSignal)
        /// ends the match with the opponent's loss.
        /// </summary>
        [Fact]
        public void Conceding_for_the_opponent_ends_the_match_with_its_loss()
        {
            using var match = new ContextMatch(false);
            var lost = match.Play(TimeLimit, () => match.Get<BravoNor.Game.ConcedeForOpponentSignal>().Dispatch());
            Assert.NotNull(lost);
            Assert.Equal(match.Model.OpponentPlayerId, lost.TargetId);
            Assert.True(match.Get<GameStateUtils>().IsGameOver());
        }

        /// <summary>
        /// The local player answers through the game's own signals: it keeps its opening hand
        /// and ends every turn; the AI's plays win the match.
        /// </summary>
        [Fact]
        public void The_AI_beats_a_player_who_only_ends_turns_through_the_game_signals()
        {
            using var match = new ContextMatch(false);
            var lost = match.Play(TimeLimit, () =>
            {
                if (match.Get<EffectCollection>().Peek() is BravoNor.Engine.Effects.MulliganPhaseBlockingEffect)
                {
                    match.Get<BravoNor.Game.EndMulliganSignal>().Dispatch(match.Model.LocalPlayerId);
                }
                else
                {
                    match.Get<BravoNor.Game.EndTurnSignal>().Dispatch();
                }
            });
            AssertWinner(match, lost);
            Assert.Equal(match.Model.LocalPlayerId, lost.TargetId);
        }

        /// <summary>
        /// The local hand under the main camera, awake before it joins the game board, so the game
        /// context mediates it at its Start; a touch at the screen's centre lands on it. Both go
        /// with the game root.
        /// </summary>
        static BravoNor.Game.LocalHandViewComponent AddLocalHand(ContextMatch match)
        {
            new UnityEngine.GameObject("Camera") { tag = "MainCamera" }.AddComponent<UnityEngine.Camera>().transform.SetParent(match.Root.transform);
            var handObject = new UnityEngine.GameObject("Hand");
            handObject.SetActive(false);
            var hand = handObject.AddComponent<BravoNor.Game.LocalHandViewComponent>();
            hand.Targeter = new UnityEngine.GameObject("Targeter");
            hand.Targeter.transform.SetParent(handObject.transform);
            handObject.SetActive(true);
            handObject.transform.SetParent(match.Root.transform);
            UnityEngine.PlayerLoop.RunFrame();
            return hand;
        }

        /// <summary>
        /// A pan over the hand where no card is pressed starts no drag, so no drag position is
        /// sent.
        /// </summary>
        [Fact]
        public void A_pan_on_the_hand_over_no_card_sends_no_drag()
        {
            using var match = new ContextMatch(false);
            AddLocalHand(match);
            int dragged = 0;
            match.Get<BravoNor.Game.CardDraggedSignal>().AddListener(position => dragged++);
            var touches = (TouchScript.TouchManagerInstance)TouchScript.TouchManager.Instance;
            var centre = new UnityEngine.Vector2(UnityEngine.Screen.width / 2f, UnityEngine.Screen.height / 2f);
            int touch = touches.INTERNAL_BeginTouch(centre).Id;
            touches.INTERNAL_MoveTouch(touch, centre + new UnityEngine.Vector2(0, 40));
            touches.INTERNAL_EndTouch(touch);
            touches.Update();
            Assert.Equal(0, dragged);
        }

        /// <summary>
        /// A card of the local hand pressed and dragged a little, still over its place in the
        /// hand, stays in the hand: it is not dragged out onto the board.
        /// </summary>
        [Fact]
        public void A_card_dragged_but_kept_over_the_hand_is_not_dragged_out_of_it()
        {
            using var match = new ContextMatch(false);
            var hand = AddLocalHand(match);
            var cardObject = new UnityEngine.GameObject("Card");
            cardObject.AddComponent<UnityEngine.BoxCollider2D>();
            cardObject.transform.SetParent(hand.transform);
            var card = cardObject.AddComponent<BravoNor.Game.CardViewComponent>();
            card.SetCardEntityId(1);
            hand.AddCardToBeDrawn(card);
            cardObject.transform.position = hand.GetTargetCardPosition(card);
            var sounds = new System.Collections.Generic.List<string>();
            match.Get<BravoNor.Game.GenericSoundSignal>().AddListener(sound => sounds.Add(sound.GetEvent()));
            var touches = (TouchScript.TouchManagerInstance)TouchScript.TouchManager.Instance;
            UnityEngine.Vector2 press = UnityEngine.Camera.main.WorldToScreenPoint(cardObject.transform.position);
            int touch = touches.INTERNAL_BeginTouch(press).Id;
            touches.INTERNAL_MoveTouch(touch, press + new UnityEngine.Vector2(0, 30));
            touches.Update();
            Assert.Contains("Play_UI_Game_Card_Click", sounds);
            Assert.DoesNotContain("Play_UI_Game_Card_BeginDrag", sounds);
        }

        /// <summary>The lane's back spot highlight, as the lane gives it to its controllers.</summary>
        public class LaneHighlights : System.Reflection.DispatchProxy
        {
            public BravoNor.Game.LaneHighlight Back;

            protected override object Invoke(System.Reflection.MethodInfo method, object[] args)
            {
                return method.Name == nameof(BravoNor.Game.LaneViewElementProvider.GetBackHighlight) ? Back : null;
            }
        }

        /// <summary>
        /// Once an empty lane's interaction is stopped, hovering its back spot no longer lights
        /// the spot up.
        /// </summary>
        [Fact]
        public void A_stopped_vacant_lane_does_not_highlight_its_back_spot_on_hover()
        {
            using var match = new ContextMatch(false);
            var lane = new UnityEngine.GameObject("Lane").AddComponent<BravoNor.Game.LaneViewComponent>();
            lane.transform.SetParent(match.Root.transform);
            var backSpot = new UnityEngine.GameObject("BackSpot");
            backSpot.transform.SetParent(lane.transform);
            var animator = backSpot.AddComponent<UnityEngine.Animator>();
            var highlights = System.Reflection.DispatchProxy.Create<BravoNor.Game.LaneViewElementProvider, LaneHighlights>();
            ((LaneHighlights)(object)highlights).Back = backSpot.AddComponent<BravoNor.Game.LaneHighlight>();
            var overlay = match.Get<BravoNor.Game.LaneCombatOverlayController>();
            overlay.SetView(lane);
            var controller = match.Get<BravoNor.Game.VacantLaneInteractionController>();
            controller.SetView(lane);
            controller.SetOverlayController(overlay);
            controller.SetHighlightProvider(highlights);

            controller.Start();
            controller.Stop();
            lane.HoverState.EnterBackSpot.Dispatch();
            Assert.False(animator.GetBool(global::AnimatorParameters.IsHoveredBool.Id));
        }

        /// <summary>
        /// A turn timer that ran out completes once: the interrupt timer pushed over it and
        /// popped again resumes it without a second completion.
        /// </summary>
        [Fact]
        public void A_turn_timer_that_ran_out_does_not_complete_again_when_a_timer_above_it_is_popped()
        {
            using var match = new ContextMatch(false);
            var timers = match.Get<BravoNor.Game.TurnTimerStack>();
            var factory = match.Get<BravoNor.Game.TurnTimerFactory>();
            var turnTimer = factory.CreateTurnTimer(0);
            int completions = 0;
            turnTimer.OnComplete.AddListener(parameters => completions++);
            timers.Push(turnTimer);
            turnTimer.Start();
            Assert.Equal(1, completions);

            timers.Push(factory.CreateTurnTimer(30000));
            timers.Pop();
            Assert.Equal(1, completions);
        }
    }
}
