/*
 * Builds the "Purchasing/" section of the debug menu as an ordered list of path and node pairs.
 * Each node is wired to one action: dispatching a cheat or store signal, changing the local gem
 * count, flipping a DebugConfig flag, or showing a sample reward, hero or pack opening screen.
 * BuildSet creates fresh nodes and listeners on every call. Most injected members are used only
 * when an entry is clicked. DebugConfig and NimbleCatalogProvider are read while the list is being
 * built, so both must already be injected by then.
 */
using System;
using System.Collections.Generic;
using BravoNor.Cheats;
using BravoNor.Common;
using BravoNor.Engine.Components;
using BravoNor.GameOver;
using BravoNor.HeroReward;
using BravoNor.Inventory;
using BravoNor.PackOpening;
using BravoNor.Purchasing;
using BravoNor.Store;
using BravoNor.Utilities;
using strange.extensions.injector;
using JetBrains.Annotations;


namespace BravoNor.Application
{
	public class PurchasingDebugEntrySetBuilder : DebugEntrySetBuilder
	{
		[Inject] public CheatApproveNextDeferredPurchaseSignal CheatApproveNextDeferredPurchaseSignal { private get; set; }
		[Inject] public CheatDenyNextDeferredPurchaseSignal CheatDenyNextDeferredPurchaseSignal { private get; set; }
		[Inject] public ShowSingleCardRewardSignal ShowSingleCardRewardSignal {private get; set;}
		[Inject] public ShowCardRewardChoiceScreenSignal ShowCardRewardChoiceScreenSignal {private get; set;}
		[Inject] public HeroRewardChoiceUnlockedSignal HeroRewardChoiceUnlockedSignal { private get; set; }
		[Inject] public DebugConfig DebugConfig { private get; set; }
		[Inject] public PlayerInventoryHolder PlayerInventoryHolder { private get; set; }
		[Inject] public ForceStoreCacheInvalidationSignal ForceStoreCacheInvalidationSignal { private get; set; }
		[Inject] public ScreenLoader ScreenLoader { private get; set; }
		[Inject] public PackOpeningOverlayLoadableScreen Screen { private get; set; }
		
		/// <summary>
		/// Backing field for NimbleCatalogProvider; its getter is marked UsedImplicitly so
		/// annotation-aware tools do not report it as unused.
		/// </summary>
		private NimbleCatalogProvider nimbleCatalogProvider;
		
		[Inject] public NimbleCatalogProvider NimbleCatalogProvider
		{
			[UsedImplicitly] private get { return nimbleCatalogProvider; }
			set { nimbleCatalogProvider = value; }
		}
		
		[Inject] public MarkAllUnopenedPacksAsOpenedSignal MarkAllUnopenedPacksAsOpenedSignal { private get; set; }

		/// <summary>
		/// Calling this twice gives two independent lists whose nodes do not share listeners.
		/// </summary>
		public List<KeyValuePair<string, DebugEntryNode>> BuildSet()
		{
			var debugEntries = new List<KeyValuePair<string, DebugEntryNode>>();
			AddMenuEntries(debugEntries);
			return debugEntries;
		}

		private void AddMenuEntries(ICollection<KeyValuePair<string, DebugEntryNode>> targetSet)
		{
			// The lambdas read the signal properties when the entry is clicked, so those signals
			// only need to be injected by click time.
			var approveNextDeferred = new NotifierDebugEntryNode();
			approveNextDeferred.Clicked.AddListener(() => CheatApproveNextDeferredPurchaseSignal.Dispatch());
			PushEntry(targetSet, "Purchasing/Approve Next Deferred", approveNextDeferred);

			var denyNextDeferred = new NotifierDebugEntryNode();
			denyNextDeferred.Clicked.AddListener(() => CheatDenyNextDeferredPurchaseSignal.Dispatch());
			PushEntry(targetSet, "Purchasing/Deny Next Deferred", denyNextDeferred);

			// The toggle starts from the current config value, and the listener writes each change
			// back so the toggle and DebugConfig stay in step.
			var useCheatsPurchaseFlow = new ToggleDebugEntryNode(DebugConfig.UseCheatsPurchaseFlow);
			useCheatsPurchaseFlow.ValueChangedSignal.AddListener((bool newValue) => DebugConfig.UseCheatsPurchaseFlow = newValue);
			PushEntry(targetSet, "Purchasing/Use Cheats Flow", useCheatsPurchaseFlow);

			var showSingleReward = new NotifierDebugEntryNode();
			showSingleReward.Clicked.AddListener(ShowSampleSingleRewardScreen);
			PushEntry(targetSet, "Purchasing/Show Single Reward", showSingleReward);

			var showChoiceReward = new NotifierDebugEntryNode();
			showChoiceReward.Clicked.AddListener(ShowSampleDoubleRewardScreen);
			PushEntry(targetSet, "Purchasing/Show Reward Choice", showChoiceReward);

			var showPackOpening = new NotifierDebugEntryNode();
			showPackOpening.Clicked.AddListener(ShowSamplePackOpeningScreen);
			PushEntry(targetSet, "Purchasing/Pack Opening", showPackOpening);

			var showHeroChoice = new NotifierDebugEntryNode();
			showHeroChoice.Clicked.AddListener(ShowSampleHeroChoiceScreen);
			PushEntry(targetSet, "Purchasing/Hero Choice", showHeroChoice);

			var addFakeGems = new NotifierDebugEntryNode();
			addFakeGems.Clicked.AddListener(CheatAddFakeGems);
			PushEntry(targetSet, "Purchasing/Cheat 100 Fake Gems", addFakeGems);

			var subtractFakeGems = new NotifierDebugEntryNode();
			subtractFakeGems.Clicked.AddListener(CheatSubtractFakeGems);
			PushEntry(targetSet, "Purchasing/Cheat -100 Fake Gems", subtractFakeGems);

			var invalidateStoreCache = new NotifierDebugEntryNode();
			invalidateStoreCache.Clicked.AddListener(InvalidateStoreOffersCache);
			PushEntry(targetSet, "Purchasing/Invalidate Store Cache", invalidateStoreCache);

			var markAllPacksOpened = new NotifierDebugEntryNode();
			markAllPacksOpened.Clicked.AddListener(() => MarkAllUnopenedPacksAsOpenedSignal.Dispatch());
			PushEntry(targetSet, "Purchasing/Mark All Packs Opened", markAllPacksOpened);

			var debugLogNimbleCatalog = new NotifierDebugEntryNode();
			// Unlike the lambdas above, this method group reads NimbleCatalogProvider now, while
			// the menu is built, and binds the delegate to that instance.
			debugLogNimbleCatalog.Clicked.AddListener(NimbleCatalogProvider.DebugLogCatalog);
			PushEntry(targetSet, "Purchasing/Debug Log Nimble Catalog", debugLogNimbleCatalog);
		}

		private void CheatAddFakeGems()
		{
			ChangeGemInventory(100);
		}

		private void CheatSubtractFakeGems()
		{
			ChangeGemInventory(-100);
		}

		/// <summary>
		/// Has no effect when there is no local inventory. GemsEarned changes with no range check
		/// here, so 50 gems followed by the -100 cheat gives -50.
		/// </summary>
		private void ChangeGemInventory(int value)
		{
			if (PlayerInventoryHolder.HasLocalPlayerInventory())
			{
				var playerInventory = PlayerInventoryHolder.GetLocalPlayerInventory();
				playerInventory.GemsEarned += value;
			}
		}

		/// <summary>
		/// Entries keep the order in which they are added, and that order sets their order in the
		/// returned list.
		/// </summary>
		private static void PushEntry(ICollection<KeyValuePair<string, DebugEntryNode>> targetSet, string path, DebugEntryNode newNode)
		{
			targetSet.Add(new KeyValuePair<string, DebugEntryNode>(path, newNode));
		}

		private void ShowSampleSingleRewardScreen()
		{
			// Dispatches a fixed sample card id with the Win screen type, so the reward screen can
			// be viewed without a real reward.
			ShowSingleCardRewardSignal.Dispatch(119, SingleCardRewardScreenType.Win);
		}

		private void ShowSampleDoubleRewardScreen()
		{
			// Two fixed sample card ids are sent so that the choice screen has two options to
			// show.
			ShowCardRewardChoiceScreenSignal.Dispatch(new List<int> { 119, 120 });
		}

		private void ShowSampleHeroChoiceScreen()
		{
			// Heroes are given by string id, unlike the card rewards, which are given by number.
			var heroIds = new List<string>();
			heroIds.Add("Sunflower");
			heroIds.Add("Spudow");
			
			HeroRewardChoiceUnlockedSignal.Dispatch(new HeroRewardChoiceConfig
			{
				HeroIds = heroIds,
			}, String.Empty);

		}
		
		private void ShowSamplePackOpeningScreen()
		{
			// Three sample packs share one art asset and pack id, and each holds three reward
			// displays. Only the first pack includes a hero reward.
			var packs = new List<PackOpeningScreenConfig.PackAndRewards>();
			packs.Add(new PackOpeningScreenConfig.PackAndRewards
			{
				PackArtAsset = "stickerpack_starter", PackId = "blargh",
				Rewards = new List<PackOpeningScreenConfig.PackRewardDisplay>
				{
					new PackOpeningScreenConfig.PackRewardDisplay() { AssetId = "Gargantuar", Banner = PackOpeningScreenConfig.PackRewardDisplay.BannerType.None, Type = PackReward.RewardType.Hero, Rarity = RarityValue.R4 },
					new PackOpeningScreenConfig.PackRewardDisplay() { AssetId = "1", Banner = PackOpeningScreenConfig.PackRewardDisplay.BannerType.None, Type = PackReward.RewardType.Card, Rarity = RarityValue.R3 },
					new PackOpeningScreenConfig.PackRewardDisplay() { AssetId = "36", Banner = PackOpeningScreenConfig.PackRewardDisplay.BannerType.None, Type = PackReward.RewardType.Card, Rarity = RarityValue.R1 },
				}
			});
			packs.Add(new PackOpeningScreenConfig.PackAndRewards
			{
				PackArtAsset = "stickerpack_starter",
				PackId = "blargh",
				Rewards = new List<PackOpeningScreenConfig.PackRewardDisplay>
				{
					new PackOpeningScreenConfig.PackRewardDisplay() { AssetId = "217", Banner = PackOpeningScreenConfig.PackRewardDisplay.BannerType.None, Type = PackReward.RewardType.Card, Rarity = RarityValue.R1 },
					new PackOpeningScreenConfig.PackRewardDisplay() { AssetId = "2", Banner = PackOpeningScreenConfig.PackRewardDisplay.BannerType.None, Type = PackReward.RewardType.Card, Rarity = RarityValue.R2 },
					new PackOpeningScreenConfig.PackRewardDisplay() { AssetId = "37", Banner = PackOpeningScreenConfig.PackRewardDisplay.BannerType.None, Type = PackReward.RewardType.Card, Rarity = RarityValue.R3 },
				}
			});
			packs.Add(new PackOpeningScreenConfig.PackAndRewards
			{
				PackArtAsset = "stickerpack_starter",
				PackId = "blargh",
				Rewards = new List<PackOpeningScreenConfig.PackRewardDisplay>
				{
					new PackOpeningScreenConfig.PackRewardDisplay() { AssetId = "216", Banner = PackOpeningScreenConfig.PackRewardDisplay.BannerType.None, Type = PackReward.RewardType.Card, Rarity = RarityValue.R2 },
					new PackOpeningScreenConfig.PackRewardDisplay() { AssetId = "3", Banner = PackOpeningScreenConfig.PackRewardDisplay.BannerType.None, Type = PackReward.RewardType.Card, Rarity = RarityValue.R3 },
					new PackOpeningScreenConfig.PackRewardDisplay() { AssetId = "38", Banner = PackOpeningScreenConfig.PackRewardDisplay.BannerType.None, Type = PackReward.RewardType.Card, Rarity = RarityValue.R4 },
				}
			});
			
			// Screen is the injected instance, so each click modifies that same object again; Add
			// appends the prefab path once more on every click.
			Screen.PrefabPaths.Add("Prefabs/UI/PackOpeningOverlayScreen");
			Screen.Name = "PackOpeningScreen";
			// The config is assigned before PopAllAndShow so that the screen gets the sample packs
			// when it is shown.
			Screen.Config = new PackOpeningScreenConfig()
			{
				Packs = packs,
				ShowAsOverlay = true,
			};

			ScreenLoader.PopAllAndShow(Screen);
		}

		private void InvalidateStoreOffersCache()
		{
			ForceStoreCacheInvalidationSignal.Dispatch();
		}
	}
}
