using System.Collections.Generic;
using System.Linq;
using BravoNor.Core.Application;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Queries;
using BravoNor.Engine.Records;
using BravoNor.Engine.Utilities;
using strange.extensions.injector.api;
using Xunit;

namespace BravoNor.Tests.CoreSystems
{
    /// <summary>
    /// Matches run through the engine as GameBinder builds it, played the way the app's services
    /// play: a play goes to the front of the queue, ending a phase resolves its blocking effect.
    /// </summary>
    public class BootstrappedMatchTests
    {
        /// <summary>
        /// Card guids for this test's own catalogue; Cards maps each one to its data, and the decks
        /// and hand-made cards below use them.
        /// </summary>
        const int ZombieBrute = 1, PlantSprout = 2, PlantShooter = 3, PlantPowerUp = 4, PlantSniper = 5;

        /// <summary>
        /// In-memory card catalogue keyed by guid. An unknown guid makes TryGetValue leave the
        /// default, so GetCardData returns no card rather than throwing.
        /// </summary>
        class Cards : CardDataProvider
        {
            readonly Dictionary<int, CardData> ById = new Dictionary<int, CardData>();
            /// <summary>
            /// Ability entities are built on their own InstanceManager, not in the match's model:
            /// they are templates kept inside the card data.
            /// </summary>
            readonly InstanceManager Templates = new InstanceManager();

            public Cards()
            {
                Fighter<Zombies>(ZombieBrute, 3, 3);
                Fighter<Plants>(PlantSprout, 1, 1);
                // When played: 2 damage to the opposing hero.
                var shooter = Fighter<Plants>(PlantShooter, 2, 2);
                // SelfQuery on the trigger limits the play trigger to this card's own play.
                // OpponentQuery picks the hit with no player choice.
                var onPlay = Ability(shooter);
                onPlay.AddComponent<TriggerTargetFilter>().Query = new SelfQuery();
                onPlay.AddComponent<PrimaryTargetFilter>().Query = new OpponentQuery();
                onPlay.AddComponent<DamageEffectDescriptor>().DamageAmount = 2;
                // Trick: a chosen fighter gets +3 attack until the end of the turn.
                var powerUp = Add(PlantPowerUp);
                powerUp.Components.Add(new Plants());
                var buff = Ability(powerUp);
                buff.AddComponent<TriggerTargetFilter>().Query = new SelfQuery();
                var filter = buff.AddComponent<PrimaryTargetFilter>();
                filter.Query = new FighterQuery();
                // Manual selection takes the target from the play. The scripted test passes the
                // shooter as the play's selected target.
                filter.SelectionType = TargetSelectionType.Manual;
                var descriptor = buff.AddComponent<BuffEffectDescriptor>();
                descriptor.AttackAmount = 3;
                // EndOfTurn is what the scripted test checks: attack 5 during turn 3, back to base
                // 2 afterwards, with one -3 expiration record.
                descriptor.BuffDuration = EffectDuration.EndOfTurn;
                // When played: 3 damage to a fighter its player chooses.
                var sniper = Ability(Fighter<Plants>(PlantSniper, 1, 1));
                sniper.AddComponent<TriggerTargetFilter>().Query = new SelfQuery();
                var sniperFilter = sniper.AddComponent<PrimaryTargetFilter>();
                sniperFilter.Query = new FighterQuery();
                sniperFilter.SelectionType = TargetSelectionType.Manual;
                sniper.AddComponent<DamageEffectDescriptor>().DamageAmount = 3;
            }

            /// <summary>
            /// A repeated guid replaces the earlier card in the catalogue.
            /// </summary>
            CardData Add(int guid)
            {
                var card = new CardData { Id = guid };
                ById[guid] = card;
                return card;
            }

            /// <summary>
            /// Base values only, with no modifiers; the faction marks which side may use the card.
            /// </summary>
            CardData Fighter<TFaction>(int guid, int attack, int health) where TFaction : Component, new()
            {
                var card = Add(guid);
                card.Components.Add(new TFaction());
                card.Components.Add(new Attack { AttackValue = { BaseValue = attack } });
                card.Components.Add(new Health { MaxHealth = { BaseValue = health } });
                return card;
            }

            /// <summary>
            /// All abilities of a card share one EffectEntitiesDescriptor. Each call appends
            /// another play-triggered entity, so calling twice gives the card two on-play
            /// abilities.
            /// </summary>
            Entity Ability(CardData card)
            {
                var descriptor = card.Components.OfType<EffectEntitiesDescriptor>().FirstOrDefault();
                if (descriptor == null)
                {
                    descriptor = new EffectEntitiesDescriptor();
                    card.Components.Add(descriptor);
                }
                var effectEntity = new Entity(Templates);
                effectEntity.AddComponent<PlayTrigger>();
                descriptor.Entities.Add(effectEntity);
                return effectEntity;
            }

            public CardData GetCardData(int cardGuid)
            {
                ById.TryGetValue(cardGuid, out var card);
                return card;
            }

            /// <summary>
            /// Appends to the caller's collection without clearing it, in dictionary enumeration
            /// order.
            /// </summary>
            public void GetAllCards(ICollection<CardData> cards)
            {
                foreach (var card in ById.Values)
                {
                    cards.Add(card);
                }
            }
        }

        readonly IInjectionBinder Binder;
        readonly EntityModel Model;
        readonly EffectCollection Effects;
        readonly Entity Plants, Zombies, Lane0, Lane1;

        public BootstrappedMatchTests()
        {
            // Built the way the app builds a match: GameBinder's bindings and turn structure, with
            // card data from Cards.
            IInjector injector = InjectorUtil.CreateInjector();
            GameBinder.AddBindings(injector, new ExternalBindings { CardDataProvider = new Cards() });
            GameBinder.AddTurnStructure(injector, true);
            Binder = injector.binder;
            Model = Binder.GetInstance<EntityModel>();
            Effects = Binder.GetInstance<EffectCollection>();

            // Each player draws one card a turn, so the plant deck's top-to-bottom order is the
            // order of the scripted plays: sprout, shooter, power-up.
            Zombies = AddPlayer<Zombies>(ZombieBrute, ZombieBrute, ZombieBrute);
            Plants = AddPlayer<Plants>(PlantSprout, PlantShooter, PlantPowerUp);
            Lane0 = AddLane(0);
            Lane1 = AddLane(1);
            // Counting starts at 1; the scripted test expects TurnCount 2 once the first combat is
            // over.
            Model.CreateEntity().AddComponent<TurnCounter>().Count = 1;
        }

        Entity AddPlayer<TFaction>(params int[] deckTopToBottom) where TFaction : class, Component
        {
            Entity player = Model.CreateEntity();
            player.AddComponent<Player>();
            player.AddComponent<TFaction>();
            // Every hero health figure in the scripted test counts down from this 10.
            player.AddComponent<Health>().MaxHealth.BaseValue = 10;
            player.AddComponent<SunCounter>();
            player.AddComponent<DrawConfig>().NumToDrawFromDeckPerTurn = 1;
            Entity deck = Model.CreateEntity();
            deck.AddComponent<Deck>();
            deck.AddComponent<OrderedCardPool>();
            player.AddComponent<DeckAssociation>().DeckEntityId = deck.Id;
            Entity hand = Model.CreateEntity();
            hand.AddComponent<Hand>().MaxCards = 10;
            player.AddComponent<HandAssociation>().HandEntityId = hand.Id;

            var factory = Binder.GetInstance<CardEntityFactory>();
            foreach (int guid in deckTopToBottom)
            {
                Entity card = factory.CreateCardEntityWithDefaultOwner(guid);
                // Each card goes to the bottom, so the first guid listed ends on top and is drawn
                // first.
                Binder.GetInstance<DeckModifier>().AddCardToPosition(card.Id, deck.Id, DeckPosition.Bottom);
            }
            return player;
        }

        Entity AddLane(int combatOrder)
        {
            Entity lane = Model.CreateEntity();
            lane.AddComponent<Lane>().CombatOrderIndex = combatOrder;
            return lane;
        }

        /// <summary>
        /// Runs the queue on. The helpers below then expect a blocking effect at the front, waiting
        /// on a player.
        /// </summary>
        void Run()
        {
            Binder.GetInstance<EffectCollectionProcessor>().ProcessEffects(Effects);
        }

        Entity CardInHand(Entity player, int guid)
        {
            Entity hand = PlayerUtils.GetHandEntityFromPlayer(player, Model);
            // First throws if the hand holds no card with this guid, so a script that plays a card
            // not yet drawn fails here.
            return hand.GetComponent<Hand>().CardIds.Select(Model.GetEntityById).First(card => card.GetComponent<Card>().Guid == guid);
        }

        void Play(Entity player, int guid, Entity target)
        {
            // A play is only made while the queue waits on this player's blocking effect. The
            // check stops a script from playing out of turn.
            Assert.Equal(player.Id, Effects.Peek().TargetId);
            Entity card = CardInHand(player, guid);
            // SelectedTargetIds carries the lane for a fighter, or the chosen fighter for a trick.
            // The card is both target and source.
            var play = Binder.GetInstance<InstanceManager>().Acquire<PlayCardEffect>();
            play.TargetId = card.Id;
            play.SourceId = card.Id;
            play.PlayerId = player.Id;
            play.SelectedTargetIds.Add(target.Id);
            // Placed ahead of the waiting blocking effect, so the play resolves and the player's
            // phase stays open afterwards.
            Effects.InterruptQueue(play);
            Run();
        }

        void EndPhase()
        {
            // The exact-type check stops a target choice or superblock phase from being resolved
            // as if it were a phase end.
            Assert.IsType<BlockingEffect>(Effects.Peek());
            Effects.Peek().Resolve();
            Run();
        }

        List<T> Records<T>()
        {
            // The whole match history, so counts add up over a test; Single and Last rely on that.
            return Binder.GetInstance<History>().GetRecords().OfType<T>().ToList();
        }

        int HealthOf(Entity entity)
        {
            return entity.GetComponent<Health>().CalculateHealth();
        }

        [Fact]
        public void AManualTargetIsChosenBeforeTheAbilityActs()
        {
            Effects.AddGroup(Binder.GetInstance<InstanceManager>().Acquire<StartGameEffect>());
            Run();
            Play(Zombies, ZombieBrute, Lane0);
            EndPhase();
            // Taken before the sniper acts, so the test still holds the brute after it dies.
            Entity brute = Model.GetEntityById(Lane0.GetComponent<Lane>().GetFrontFighterForPlayer(Zombies.Id));
            // The sniper is in no deck. It is made and put straight into the plant hand, so no
            // draw is needed.
            Entity sniper = Binder.GetInstance<CardEntityFactory>().CreateCardEntityWithDefaultOwner(PlantSniper);
            Binder.GetInstance<HandModifier>().AddCard(PlayerUtils.GetHandEntityFromPlayer(Plants, Model), sniper);

            // Lane1 is only where the sniper goes; its damage target is chosen afterwards.
            Play(Plants, PlantSniper, Lane1);
            var choice = Assert.IsType<ChooseTargetBlockingEffect>(Effects.Peek());
            Assert.Equal(Plants.Id, choice.TargetId);
            Assert.Single(Records<ChooseTargetPhaseStartRecord>());

            // Sent ahead of the choice the same way a play is: 3 damage against the brute's 3
            // health.
            var selection = Binder.GetInstance<InstanceManager>().Acquire<SelectTargetEffect>();
            selection.AddTarget(brute.Id);
            Effects.InterruptQueue(selection);
            Run();

            Assert.True(brute.HasComponent<Dead>());
            Assert.Single(Records<ChooseTargetPhaseEndRecord>());
            // Once the choice is made, the queue goes back to the plant player's phase.
            Assert.Equal(Plants.Id, Assert.IsType<BlockingEffect>(Effects.Peek()).TargetId);
        }

        [Fact]
        public void AFullBlockMeterBlocksTheAttackAndOpensASuperblockPhase()
        {
            // The meter already stands at its maximum of 1, so the next attack on the plant hero
            // is blocked.
            SuperBlocker blocker = Plants.AddComponent<SuperBlocker>();
            blocker.SuperBlockTable = new SuperBlockTable();
            blocker.MeterMax = 1;
            blocker.MeterValue = 1;
            // The pool holds one card, so the block has a superpower to put in the plant hand.
            Entity pool = Model.CreateEntity();
            Entity superpower = Binder.GetInstance<CardEntityFactory>().CreateCardEntityWithDefaultOwner(PlantSprout);
            pool.AddComponent<OrderedCardPool>().CardIds.Add(superpower.Id);
            Plants.AddComponent<SuperpowerPoolAssociation>().SuperpowerPoolEntityId = pool.Id;

            Effects.AddGroup(Binder.GetInstance<InstanceManager>().Acquire<StartGameEffect>());
            Run();
            Play(Zombies, ZombieBrute, Lane0);
            // Two phase ends bring the turn to combat. With no plant fighter in Lane0, the brute
            // attacks the hero.
            EndPhase();
            EndPhase();

            Assert.Equal(Plants.Id, Assert.IsType<SuperblockPhaseBlockingEffect>(Effects.Peek()).TargetId);
            Assert.Equal(10, HealthOf(Plants));
            // The brute's 3 attack goes into the block record instead of the hero, and the meter
            // empties.
            Assert.Equal(3, Records<BlockRecord>().Single().DamageAmount);
            Assert.Equal(0, blocker.MeterValue);
            Assert.Equal(PlayerUtils.GetHandEntityFromPlayer(Plants, Model).Id, superpower.GetComponent<HandElement>().HandEntityId);

            // Only TargetId is set: a superblock play names just the card.
            var play = Binder.GetInstance<InstanceManager>().Acquire<PlaySuperblockCardEffect>();
            play.TargetId = superpower.Id;
            Effects.InterruptQueue(play);
            Run();

            Assert.Single(Records<PlaySuperblockRecord>());
            Assert.Null(superpower.GetComponent<HandElement>());
            // Playing the card ends the superblock phase without an EndPhase. The queue then waits
            // on the zombie player.
            Assert.Equal(Zombies.Id, Assert.IsType<BlockingEffect>(Effects.Peek()).TargetId);
        }

        [Fact]
        public void ScriptedPlaysRunThroughTheTurnsToALoss()
        {
            Effects.AddGroup(Binder.GetInstance<InstanceManager>().Acquire<StartGameEffect>());
            Run();

            Play(Zombies, ZombieBrute, Lane0);
            Entity brute = Model.GetEntityById(Lane0.GetComponent<Lane>().GetFrontFighterForPlayer(Zombies.Id));
            Assert.Equal(ZombieBrute, brute.GetComponent<Card>().Guid);
            Assert.Single(Records<PlayCardToLanesRecord>());
            EndPhase();
            Play(Plants, PlantSprout, Lane0);
            EndPhase();

            // Lane 0: the sprout hits the brute and dies; the brute outlives it.
            Entity sprout = Model.GetEntityById(Records<PlayCardToLanesRecord>()[1].CardId);
            Assert.True(sprout.HasComponent<Dead>());
            Assert.Equal(0, Lane0.GetComponent<Lane>().GetNumFightersForPlayer(Plants.Id));
            // 3 health − the sprout's 1 attack = 2. The sprout's 1 health cannot survive the
            // brute's 3.
            Assert.Equal(2, HealthOf(brute));
            Assert.Equal(10, HealthOf(Plants));
            Assert.Equal(2, Records<TurnStartRecord>().Last().TurnCount);

            EndPhase();
            // Lane1 holds no zombie fighter. The on-play 2 damage takes the zombie hero from 10 to
            // 8.
            Play(Plants, PlantShooter, Lane1);
            Assert.Equal(8, HealthOf(Zombies));
            Assert.Single(Records<TriggeredAbilityStartRecord>());
            EndPhase();

            // Open lanes: the brute hits the plant hero, the shooter the zombie hero.
            Assert.Equal(7, HealthOf(Plants));
            // Plant hero 10 − 3 = 7; zombie hero 8 − 2 = 6.
            Assert.Equal(6, HealthOf(Zombies));

            // Turn 3: the trick's +3 attack lasts through combat and ends with the turn.
            EndPhase();
            Entity shooter = Model.GetEntityById(Lane1.GetComponent<Lane>().GetFrontFighterForPlayer(Plants.Id));
            Play(Plants, PlantPowerUp, shooter);
            // 2 base + 3 from the trick = 5.
            Assert.Equal(5, shooter.GetComponent<Attack>().CalculateAttack());
            EndPhase();
            // 6 − 5 = 1. The brute also takes the plant hero from 7 to 4 in this combat.
            Assert.Equal(1, HealthOf(Zombies));
            Assert.Equal(4, Records<TurnStartRecord>().Last().TurnCount);
            Assert.Equal(2, shooter.GetComponent<Attack>().CalculateAttack());
            Assert.Equal(-3, Records<AttackBuffExpirationRecord>().Single().AttackDelta);

            // EndPhase's type check fails if the match stops on anything else first, so this loop
            // cannot spin after the match ends.
            while (!Records<LoseRecord>().Any())
            {
                EndPhase();
            }

            // Turn 4: the brute's lane fights first, then the shooter takes the zombie hero to 0.
            Assert.Equal(4, Records<TurnStartRecord>().Last().TurnCount);
            // 4 − 3 = 1. Lane 0 has CombatOrderIndex 0, so the brute hits before the shooter ends
            // the match.
            Assert.Equal(1, HealthOf(Plants));
            Assert.Equal(Zombies.Id, Records<LoseRecord>().Single().TargetId);
            // The match stops on an effect no phase end can resolve.
            Assert.IsType<UnresolvableBlockingEffect>(Effects.Peek());
        }
    }
}
