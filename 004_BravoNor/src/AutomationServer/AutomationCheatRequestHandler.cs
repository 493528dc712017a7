/*
 * Runs automation cheat commands against the game and builds the replies for them. StartCheat
 * picks an action by request.Command, takes services from the injection binder (or, for match
 * commands, from the base context's binder), and parses request.Parameter where a command uses
 * one. If the action ends without throwing, it reports Pass through controller.HandleRequest;
 * StopContinuousScreenshots is the exception and replies on its own path. Any exception becomes a
 * Fail that carries the exception message. HandleRequest turns a command and result into a
 * JSON-ready dictionary whose shape depends on the command, and JumpToNode is shared by the
 * node-jump and tutorial-skip commands.
 */
using BravoNor.Cheats;
using BravoNor.Core.Services;
using BravoNor.Engine;
using BravoNor.Engine.Records;
using BravoNor.Game;
using BravoNor.Identity;
using BravoNor.Inventory;
using BravoNor.Multiplayer;
using BravoNor.Multiplayer.Config;
using BravoNor.Progression;
using BravoNor.Quests;
using BravoNor.Utilities;
using BravoNor.Engine.Data;
using strange.extensions.injector.api;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using System.Collections;
using BravoNor.Core.Utilities;
using BravoNor.UI;

namespace BravoNor.AutomationServer
{
    /// <summary>
    /// Holds one injection binder for its whole life. Each cheat resolves its services from the
    /// binder at the moment it runs, so nothing is kept between requests.
    /// </summary>
    public class AutomationCheatRequestHandler
    {
        private readonly IInjectionBinder InjectionBinder;

        public AutomationCheatRequestHandler(IInjectionBinder injectionBinder)
        {
            this.InjectionBinder = injectionBinder;
        }

        /// <summary>
        /// Every path ends in a Pass or Fail reply, except StopContinuousScreenshots while
        /// screenshots are running. A null request.Parameter makes any command that reads it throw
        /// at its first string call, and that becomes a Fail.
        /// </summary>
        public void StartCheat(AutomationCheatRequest request, AutomationServerController controller)
        {
            if (this.InjectionBinder != null)
            {

                try
                {
                    switch (request.Command)
                    {
                        case AutomationCheatCommandType.PerformanceMetrics:

                            PerformanceRunType type;

                            // Matching is exact and case-sensitive, so "FPS" or any unknown word
                            // falls through to None.
                            switch (request.Parameter)
                            {
                                case "fps":
                                    type = PerformanceRunType.Fps;
                                    break;
                                case "memory":
                                    type = PerformanceRunType.Memory;
                                    break;
                                case "all":
                                    type = PerformanceRunType.All;
                                    break;
                                default:
                                    type = PerformanceRunType.None;
                                    break;
                            }

                            ShowPerformanceMetricsSignal performanceMetricsSignal = this.InjectionBinder.GetInstance<ShowPerformanceMetricsSignal>();          
                            performanceMetricsSignal.Dispatch(type);

                            break;

                        case AutomationCheatCommandType.WinGame:
                            // Match commands resolve services from the base context's binder, not
                            // this handler's. When no context is found they do nothing and the
                            // request still reports Pass.
                            var context = AutomationGameObjectUtils.GetBaseContext();

                            if (context != null)
                            {
                                // Winning is done by recording a loss against the opponent's
                                // player id. The record is added to History first, and then
                                // RecordExecutor runs it.
                                var record = new LoseRecord()
                                {
                                    TargetId = context.injectionBinder.GetInstance<GameModel>().OpponentPlayerId
                                };

                                context.injectionBinder.GetInstance<History>().AddRecord(record);
                                context.injectionBinder.GetInstance<RecordExecutor>().Execute(record);
                            }

                            break;

                        case AutomationCheatCommandType.LoseGame:
                            var context1 = AutomationGameObjectUtils.GetBaseContext();

                            if (context1 != null)
                            {
                                // Dispatches GameLostSignal with MatchResult.Undefined as the
                                // result.
                                var loseSignal = context1.injectionBinder.GetInstance<GameLostSignal>();
                                loseSignal.Dispatch(MatchResult.Undefined);
                            }

                            break;

                        case AutomationCheatCommandType.ResetProfile:

                            // This inner catch only logs, so a failed reset still reaches the
                            // shared Pass reply below.
                            try
                            {
                                var resetPlayerSignal = InjectionBinder.GetInstance<ResetPlayerSignal>();
                                resetPlayerSignal.Dispatch();
                            }
                            catch (Exception ex)
                            {
                                Debug.Log("Cheat reset profile error " + ex.Message);
                            }

                            break;

                        case AutomationCheatCommandType.SpeedUpGame:

                            // The parameter is a whole number, and an empty or missing value gives
                            // 2. For "3" the game runs at three times normal speed; a non-numeric
                            // value throws and the request fails. ResetGameSpeed sets the scale
                            // back to 1.
                            int speed = (!string.IsNullOrEmpty(request.Parameter)) ? Convert.ToInt32(request.Parameter) : 2;
                            Time.timeScale = speed;

                            break;

                        case AutomationCheatCommandType.ResetGameSpeed:

                            Time.timeScale = 1.0f;

                            break;

                        case AutomationCheatCommandType.EnableAutoPlay:

                            // Both flags are set together here and cleared together in
                            // DisableAutoPlay.
                            this.InjectionBinder.GetInstance<GameConfig>().CheatPlayAsAI = true;
                            this.InjectionBinder.GetInstance<GameConfig>().LocalPlayerIsAI = true;

                            break;

                        case AutomationCheatCommandType.DisableAutoPlay:

                            this.InjectionBinder.GetInstance<GameConfig>().CheatPlayAsAI = false;
                            this.InjectionBinder.GetInstance<GameConfig>().LocalPlayerIsAI = false;

                            break;

                        case AutomationCheatCommandType.EnableAlwaysShowReturnToHqButton:

                            // No command in this switch sets this flag back to false.
                            this.InjectionBinder.GetInstance<DebugConfig>().AlwaysShowReturnToHqButtonOnYouWonSummary = true;

                            break;

                        case AutomationCheatCommandType.JumpToNode:

                            var progressionDataService = this.InjectionBinder.GetInstance<ProgressionDataService>();
                            var pveProgressTracker = this.InjectionBinder.GetInstance<PvEProgressTracker>();
                            var progressionUtil = this.InjectionBinder.GetInstance<ProgressionUtility>();

                            if(progressionDataService != null && progressionUtil != null)
                            {
                                // The parameter is "name" or "name:index". "Forest:4" gives name
                                // "Forest" and node 4, while a bare name leaves nodeNum null,
                                // which JumpToNode treats as 0. Only the first two colon-separated
                                // parts are read, and a non-numeric index throws and fails the
                                // request.
                                string progressionName = request.Parameter.Contains(":") ? request.Parameter.Split(':')[0] : request.Parameter;
                                int? nodeNum = request.Parameter.Contains(":") ? (int?)Convert.ToInt32(request.Parameter.Split(':')[1].Trim()) : new int?();
                                JumpToNode(pveProgressTracker, progressionUtil, progressionName, nodeNum);
                            }

                            break;

                        case AutomationCheatCommandType.StartContinuousScreenshots:

                            // If no object is named ApplicationRoot, Find returns null and
                            // AddComponent throws, which fails the request. Otherwise the added
                            // behaviour is handed the request and the controller.
                            var applicationBehaviourObject = GameObject.Find("ApplicationRoot");
                            var screenShotBehavior = applicationBehaviourObject.AddComponent<AutomationCheatContinuousScreenshotBehavior>();
                            screenShotBehavior.StartContinuousScreenshots(request, controller);

                            break;

                        case AutomationCheatCommandType.StopContinuousScreenshots:

                            // While screenshots are running, clearing the flag is the only action
                            // and this method sends no reply. When none are running, Pass is sent
                            // here, because the shared Pass below skips this command.
                            if (AutomationCheatContinuousScreenshotBehavior.TakeScreenshots)
                            {
                                AutomationCheatContinuousScreenshotBehavior.TakeScreenshots = false;
                            }
                            else
                            {
                                controller.HandleRequest(request, "Pass", string.Empty);
                            }

                            break;

                        case AutomationCheatCommandType.AddCardToInventory:

                            Dictionary<int, int> cardCounts = new Dictionary<int, int>();

                            // The parameter is "id[,id...][:count]". "101,102:3" gives ids 101 and
                            // 102 with 3 copies each, and no colon means 1 copy. A repeated id
                            // makes Dictionary.Add throw, so the request fails before anything is
                            // dispatched.
                            var cards = request.Parameter.Contains(":") ? request.Parameter.Split(':')[0] : request.Parameter;
                            var cardsArray = cards.Contains(",") ? cards.Split(',') : new string[] { cards };

                            var cardCount = request.Parameter.Contains(":") ? int.Parse(request.Parameter.Split(':')[1].Trim()) : 1;

                            foreach (var card in cardsArray)
                            {
                                var value = Convert.ToInt32(card);
                                cardCounts.Add(value, cardCount);
                            }

                            AddCardsToLocalPlayerInventorySignal addSignal = this.InjectionBinder.GetInstance<AddCardsToLocalPlayerInventorySignal>();
                            addSignal.Dispatch(cardCounts);

                            break;

                        case AutomationCheatCommandType.AddGems:

                            // Gems are added only when a local inventory exists; otherwise nothing
                            // changes and the request still passes. int.Parse accepts a sign, so a
                            // negative number lowers GemsEarned.
                            if(this.InjectionBinder.GetInstance<PlayerInventoryHolder>().HasLocalPlayerInventory() == true)
                            {
                                var inventory = this.InjectionBinder.GetInstance<PlayerInventoryHolder>().GetLocalPlayerInventory();
                                inventory.GemsEarned += int.Parse(request.Parameter.Trim());
                            }

                            break;

                        case AutomationCheatCommandType.AddHeroesToInventory:

                            List<string> heroes = new List<string>();

                            // Comma-separated hero ids are trimmed, so "a, b" gives "a" and "b".
                            // Empty pieces between commas stay in the list as empty strings.
                            if (request.Parameter.Contains(","))
                            {
                                var heroesArray = request.Parameter.Split(',');

                                foreach (var heroEntry in heroesArray)
                                {
                                    heroes.Add(heroEntry.Trim());
                                }
                            }
                            else
                            {
                                heroes.Add(request.Parameter.Trim());
                            }

                            AddHeroesToLocalPlayerInventorySignal addHeroSignal = this.InjectionBinder.GetInstance<AddHeroesToLocalPlayerInventorySignal>();
                            addHeroSignal.Dispatch(heroes);

                            break;

                        case AutomationCheatCommandType.UnlockAllHeroes:

                            // addHeroSignal is the variable declared in the AddHeroesToInventory
                            // section. All sections of a switch share one scope, so it is reused
                            // and assigned here.
                            addHeroSignal = this.InjectionBinder.GetInstance<AddHeroesToLocalPlayerInventorySignal>();

                            var allHeroesList = this.InjectionBinder.GetInstance<HeroDataService>().GetAllHeroIds();
                            addHeroSignal.Dispatch(allHeroesList);

                            break;

                        // Takes no action, and the shared Pass reply is still sent.
                        case AutomationCheatCommandType.AllowCashPurchases:

                            break;

                        case AutomationCheatCommandType.UseCheatsPurchaseFlow:
                            // bool.Parse takes "true" or "false" in any letter case, with
                            // surrounding spaces allowed. Anything else throws and fails the
                            // request.
                            this.InjectionBinder.GetInstance<DebugConfig>().UseCheatsPurchaseFlow = bool.Parse(request.Parameter);
                            break;

                        case AutomationCheatCommandType.SkipTutorials:

                            for (UserTag tag = UserTag.TrackPlayedFlexibleHq; tag < (UserTag.TrackWon | UserTag.PvEGamesCompletedAsZombies); ++tag)
                            {
                                QuestProgressionDebugEntryNode node = new QuestProgressionDebugEntryNode(23);
                                node.SetProgressionSignal.AddListener(InjectionBinder.GetInstance<DebugSetQuestLinearProgressionSignal>().Dispatch);
                            }
                            // Each first-time and tutorial tag is tagged with 1, and progression
                            // then jumps to the first node after the tutorial flow. The user
                            // service is saved once at the end; JumpToNode saves the progress
                            // tracker on its own.
                            this.InjectionBinder.GetInstance<UserService>().Tag(UserTag.AttemptedBoosterPack, 1);
                            this.InjectionBinder.GetInstance<UserService>().Tag(UserTag.PurchasedBox, 1);
                            this.InjectionBinder.GetInstance<UserService>().Tag(UserTag.FirstBowlingCardSeen, 1);
                            this.InjectionBinder.GetInstance<UserService>().Tag(UserTag.FirstCarterCardSeen, 1);
                            this.InjectionBinder.GetInstance<UserService>().Tag(UserTag.FirstDivineCardSeen, 1);
                            this.InjectionBinder.GetInstance<UserService>().Tag(UserTag.FirstFuturePlantCardSeen, 1);
                            this.InjectionBinder.GetInstance<UserService>().Tag(UserTag.FirstImpCardSeen, 1);
                            this.InjectionBinder.GetInstance<UserService>().Tag(UserTag.FirstIndieVideoGameCardSeen, 1);
                            this.InjectionBinder.GetInstance<UserService>().Tag(UserTag.FirstInventorCardSeen, 1);
                            this.InjectionBinder.GetInstance<UserService>().Tag(UserTag.FirstJacobsCardSeen, 1);
                            this.InjectionBinder.GetInstance<UserService>().Tag(UserTag.FirstMintCardSeen, 1);
                            this.InjectionBinder.GetInstance<UserService>().Tag(UserTag.FirstPaintingAcronymCardSeen, 1);
                            this.InjectionBinder.GetInstance<UserService>().Tag(UserTag.FirstPlushCardSeen, 1);
                            this.InjectionBinder.GetInstance<UserService>().Tag(UserTag.FirstRoutineCardSeen, 1);
                            this.InjectionBinder.GetInstance<UserService>().Tag(UserTag.FirstScholarCardSeen, 1);
                            this.InjectionBinder.GetInstance<UserService>().Tag(UserTag.FirstSuitCardSeen, 1);
                            this.InjectionBinder.GetInstance<UserService>().Tag(UserTag.FirstObelisk, 1);
                            this.InjectionBinder.GetInstance<UserService>().Tag(UserTag.FirstSeal, 1);
                            this.InjectionBinder.GetInstance<UserService>().Tag(UserTag.TutorialReputationBooster, 1);
                            this.InjectionBinder.GetInstance<UserService>().Tag(UserTag.TutorialEnergyCap, 1);
                            this.InjectionBinder.GetInstance<UserService>().Tag(UserTag.TutorialFlipper, 1);
                            this.InjectionBinder.GetInstance<UserService>().Tag(UserTag.HasCompletedDeckbuilderFtue3, 1);
                            this.InjectionBinder.GetInstance<UserService>().Tag(UserTag.HasSeenQuestsTutorial, 1);
                            // The tutorial nodes are won, so the next start goes past the first-time flow.
                            ProgressionNode firstPostFtueNode = this.InjectionBinder.GetInstance<ProgressionUtility>().GetFirstPostFTUENode();
                            JumpToNode(this.InjectionBinder.GetInstance<PvEProgressTracker>(), this.InjectionBinder.GetInstance<ProgressionUtility>(), firstPostFtueNode.ProgressionName, firstPostFtueNode.NodeIndex);
                            this.InjectionBinder.GetInstance<UserService>().Save();

                            break;

                        case AutomationCheatCommandType.SetGamesCompletedAsPlants:

                            // The parameter is the wanted total, not an increment;
                            // UnsafeSetTagValue works out the amount to pass to Tag.
                            UnsafeSetTagValue(this.InjectionBinder.GetInstance<UserService>(), UserTag.PvEGamesCompletedAsPlants, int.Parse(request.Parameter.Trim()));

                            break;

                        case AutomationCheatCommandType.SetGamesCompletedAsZombies:

                            UnsafeSetTagValue(this.InjectionBinder.GetInstance<UserService>(), UserTag.PvEGamesCompletedAsZombies, int.Parse(request.Parameter.Trim()));

                            break;

                        case AutomationCheatCommandType.UnlockZombieHq:

                            // Feature unlocks are dynamic tags keyed by a string rather than by a
                            // UserTag value.
                            this.InjectionBinder.GetInstance<UserService>().Tag(DynamicTagType.FeatureUnlockCompletion, "F_UnlockZombieHQ", 1);

                            break;

                        case AutomationCheatCommandType.ResetGame:

                            this.InjectionBinder.GetInstance<IdentityChangedSignal>().Dispatch();

                            break;

                        case AutomationCheatCommandType.AddGemQuest:
                            // The raw parameter goes to the quest provider without parsing.
                            this.InjectionBinder.GetInstance<QuestProvider>().DebugCheatAssignQuest(request.Parameter);
                            break;


                        case AutomationCheatCommandType.UnlockAllSilverCards:
                            // Builds a map from card id to 4 for every usable card, then keeps
                            // only the ids whose card data has Set equal to "Silver", looking each
                            // id up again in the provider. If GetAllCards listed the same id
                            // twice, Add would throw and the request would fail.
                            List<CardData> AllCardsFromCardProvider = new List<CardData>();
                            this.InjectionBinder.GetInstance<CardDataProvider>().GetAllCards(AllCardsFromCardProvider);
                            Dictionary<int, int> usableSilverCards = new Dictionary<int, int>();
                            foreach (CardData card in AllCardsFromCardProvider)
                            {
                                if (card.Usable == false) continue;
                                usableSilverCards.Add(card.Id, 4);
                            }

                            Dictionary<int, int> silverCardCounts =
                                usableSilverCards.Where(pair => this.InjectionBinder.GetInstance<CardDataProvider>().GetCardData(pair.Key).Set == "Silver").ToDictionary(pair => pair.Key,
                                    pair => pair.Value);

                            this.InjectionBinder.GetInstance<AddCardsToLocalPlayerInventorySignal>().Dispatch(silverCardCounts);

                            break;
                    }

                    // Reached only when the switch finished without throwing, including commands
                    // that found nothing to act on.
                    if (request.Command != AutomationCheatCommandType.StopContinuousScreenshots)
                    {
                        controller.HandleRequest(request, "Pass", string.Empty);
                    }
                }
                catch (Exception ex)
                {
                    // An exception from parsing, from a missing service or from a dispatched
                    // handler ends here, and its message becomes the Fail text.
                    controller.HandleRequest(request, "Fail", ex.Message);
                }
            }
            else
            {
                controller.HandleRequest(request, "Fail", "No Injection InjectionBinder");
            }
        }

        /// <summary>
        /// Turns a wanted value into an amount for Tag by subtracting the stored value. Wanted 10
        /// with 4 stored passes 6, and wanted 2 with 4 stored passes -2. The user service is saved
        /// right after.
        /// </summary>
        private void UnsafeSetTagValue(UserService userService, UserTag userTag, int value)
        {
            int tagValue = userService.GetTagValue(userTag);
            int num = value - tagValue;
            userService.Tag(userTag, num);
            userService.Save();
        }

        /// <summary>
        /// Builds the reply dictionary for a cheat, with result defaulting to Pass. DeviceInfo,
        /// GameDebugInfo, GetRandomSeed and StopContinuousScreenshots each get their own message
        /// shape; every other command gets the generic result-and-message form.
        /// </summary>
        public IDictionary<string, object> HandleRequest(AutomationCheatRequest request, string result = "Pass", string resultMessage = "")
        {

            if (request.Command == AutomationCheatCommandType.DeviceInfo)
            {
                // Device info reuses the game-hierarchy message with a single DeviceInfo node
                // whose children hold the values.
                var deviceInfoResponse = new AutomationGetGameHierarchyResponseContainer(new AutomationGetGameHierarchyResponse(AutomationRequestType.Cheat));
                deviceInfoResponse.ResponseMessage.Result = result;
                deviceInfoResponse.ResponseMessage.ResultMessage = resultMessage;
                deviceInfoResponse.ResponseMessage.JsonGameObjectList = new List<AutomationJsonGameObject>();

                deviceInfoResponse.ResponseMessage.JsonGameObjectList.Add(GetDeviceInfo());

                var deviceInfoConvertedResponse = AutomationObjectParser.ToJsonDictionary(deviceInfoResponse);

                return deviceInfoConvertedResponse;
            }

            if (request.Command == AutomationCheatCommandType.GameDebugInfo)
            {
                var gameDebugInfoResponse = new AutomationCheatGameInfoResponseContainer(new AutomationCheatGameInfoResponse());
                gameDebugInfoResponse.ResponseMessage.Result = result;
                gameDebugInfoResponse.ResponseMessage.ResultMessage = resultMessage;
                gameDebugInfoResponse.ResponseMessage.GameInfo = GetGameDebugInfo();

                var deviceInfoConvertedResponse = AutomationObjectParser.ToJsonDictionary(gameDebugInfoResponse);
                return deviceInfoConvertedResponse;
            }

            if (request.Command == AutomationCheatCommandType.GetRandomSeed)
            {
                var gameDebugInfoResponse = new AutomationCheatGameInfoResponseContainer(new AutomationCheatGameInfoResponse());
                gameDebugInfoResponse.ResponseMessage.Result = result;
                gameDebugInfoResponse.ResponseMessage.ResultMessage = resultMessage;
                // The seed is read from GameConfig at the moment the reply is built.
                gameDebugInfoResponse.ResponseMessage.GameInfo = "Random Seed: " + this.InjectionBinder.GetInstance<GameConfig>().RngSeed.ToString();

                var deviceInfoConvertedResponse = AutomationObjectParser.ToJsonDictionary(gameDebugInfoResponse);
                return deviceInfoConvertedResponse;
            }

            if (request.Command == AutomationCheatCommandType.StopContinuousScreenshots)
            {
                var screenshotResponse = new AutomationScreenshotResponseContainer(new AutomationScreenshotResponse(AutomationRequestType.Cheat));
                screenshotResponse.ResponseMessage.Result = result;
                screenshotResponse.ResponseMessage.ResultMessage = resultMessage;
                // Screenshot carries the number of captured screenshots as text, such as "12", or
                // null when the list is null or empty.
                screenshotResponse.ResponseMessage.Screenshot = AutomationCheatContinuousScreenshotBehavior.Screenshots == null || AutomationCheatContinuousScreenshotBehavior.Screenshots.Count == 0 ? null : AutomationCheatContinuousScreenshotBehavior.Screenshots.Count.ToString();

                var deviceInfoConvertedResponse = AutomationObjectParser.ToJsonDictionary(screenshotResponse);
                return deviceInfoConvertedResponse;
            }

            var cheatResponse = new AutomationResponseContainerGeneric(new AutomationResponseMessageGeneric(AutomationRequestType.Cheat));
            cheatResponse.ResponseMessage.Result = result;
            cheatResponse.ResponseMessage.ResultMessage = resultMessage;

            var response = AutomationObjectParser.ToJsonDictionary(cheatResponse);

            return response;

        }

        /// <summary>
        /// Returns the effect animation queue's ToString text, or an empty string when there is no
        /// base context or no queue.
        /// </summary>
        private string GetGameDebugInfo()
        {
            string gameInfo = string.Empty;

            var context = AutomationGameObjectUtils.GetBaseContext();
            if (context != null)
            {
                var effectAnimationQueue = context.injectionBinder.GetInstance<EffectAnimationQueue>();
                if (effectAnimationQueue != null)
                {
                    gameInfo = effectAnimationQueue.ToString();
                }
            }
            return gameInfo;
        }


        /// <summary>
        /// Builds one DeviceInfo node whose children are name/value pairs; ScreenSize reads like
        /// "1080X1920". BuildVersion is empty when the binder returns no BuildInfoProvider.
        /// </summary>
        private AutomationJsonGameObject GetDeviceInfo()
        {
            var result = new AutomationJsonGameObject("DeviceInfo", string.Empty);

            var children = new List<AutomationJsonGameObject>();

            children.Add(new AutomationJsonGameObject("ScreenSize", Screen.width + "X" + Screen.height));
            children.Add(new AutomationJsonGameObject("ScreenOrientation", Screen.orientation.ToString()));

            children.Add(new AutomationJsonGameObject("OperatingSystem", SystemInfo.operatingSystem));
            children.Add(new AutomationJsonGameObject("MemorySize", SystemInfo.systemMemorySize.ToString()));
            children.Add(new AutomationJsonGameObject("DeviceName", SystemInfo.deviceName));
            children.Add(new AutomationJsonGameObject("DeviceModel", SystemInfo.deviceModel));
            children.Add(new AutomationJsonGameObject("DeviceType", SystemInfo.deviceType.ToString()));

            var buildInfoProvider = this.InjectionBinder.GetInstance<BuildInfoProvider>();
            var buildVersion = buildInfoProvider != null ? buildInfoProvider.GetBuildVersion() : string.Empty;
            children.Add(new AutomationJsonGameObject("BuildVersion", buildVersion));

            result.Children = children;

            return result;
        }

        /// <summary>
        /// Records a win on each progression node, in the order GetAllProgressionNodes returns
        /// them, up to but not including the first node of progressionName whose index is at least
        /// nodeNum. A null or negative nodeNum counts as 0, so a bare "Forest" stops at Forest's
        /// first node. If no node matches, every node is recorded. The tracker is saved once after
        /// the loop.
        /// </summary>
        private void JumpToNode(PvEProgressTracker progressTracker, ProgressionUtility progressionUtil, string progressionName, int? nodeNum)
        {
            int desiredNodeNum = nodeNum.HasValue ? nodeNum.Value : 0;

            if (desiredNodeNum < 0)
                desiredNodeNum = 0;

            foreach (ProgressionNode currentNode in progressionUtil.GetAllProgressionNodes())
            {
                // string.Equals here is ordinal and case-sensitive, so the name must match
                // exactly.
                if (currentNode.ProgressionName.Equals(progressionName) && currentNode.NodeIndex >= desiredNodeNum)
                {
                    break;
                }

                progressTracker.RecordWin(currentNode.ProgressionId, currentNode.NodeIndex);
            }

            progressTracker.Save();
        }
    }
}
