/*
 * Builds a flat string-to-string attribute map for Draper from many injected sources: age
 * validation, identity, build info, the local player inventory, user tag counters, named dates,
 * locally persisted data and quest progress. GetAttributes reads every source afresh on each call,
 * so the map reflects the state at the moment it is built. Numbers are turned into strings, mostly
 * with the "D" integer format and with two decimals for install age. The map is filled with Add,
 * so each key must be unique, and a repeated key would throw.
 */
using System;
using System.Collections.Generic;
using BravoNor;
using BravoNor.AgeGate;
using BravoNor.Cheats;
using BravoNor.Engine.Data;
using BravoNor.Game;
using BravoNor.Identity;
using BravoNor.Inventory;
using BravoNor.LocalDataStore;
using BravoNor.Multiplayer.Config;
using BravoNor.Quests;
using BravoNor.Swrve;
using BravoNor.Utilities;

namespace BravoNor.Draper
{
    public class StaticDraperAttributesProvider : DraperAttributesProviderInterface
    {
        private const string DAYS_SINCE_INSTALL_FORMAT = "F2"; //two decimal places, used for days since install
        /// <summary>
        /// Standard "D" prints an integer with no group separators and a leading minus for
        /// negatives, so 1234 becomes "1234". It applies only to integral types.
        /// </summary>
        private const string INTEGER_FORMAT = "D";

        [Inject]
        public AgeValidationService AgeValidationService { private get; set; }

        [Inject]
        public UserService UserService { private get; set; }

        [Inject]
        public IdentityProvider IdentityProvider { private get; set; }

        [Inject]
        public DebugConfig DebugConfig { private get; set; }

        [Inject]
        public BuildInfoProvider BuildInfoProvider { private get; set; }

        [Inject]
        public PlayerInventoryHolder PlayerInventoryHolder { private get; set; }

        [Inject]
        public LocalDataProvider LocalDataProvider { private get; set; }

        [Inject]
        public SilverCardsInfoProvider SilverCardsInfoProvider { private get; set; }

        [Inject]
        public DateTimeFactory DateTimeFactory { private get; set; }

        [Inject]
        public SwrveCampaignGroupHolder SwrveCampaignGroupHolder { private get; set; }

        [Inject]
        public QuestUtils QuestUtils { private get; set; }

        [Inject]
        public ManifestVersion ManifestVersion { private get; set; }

        /// <summary>
        /// Returns a new dictionary on every call, so callers may change it without affecting later
        /// results.
        /// </summary>
        public virtual Dictionary<string, string> GetAttributes()
        {
            Dictionary<string, string> attributes = new Dictionary<string, string>();

            // Booleans become "True" or "False" through bool.ToString.
            attributes.Add("AgeVerified", AgeValidationService.IsAgeCompliant().ToString());
            attributes.Add("AssetVersion", ManifestVersion.GetValue().ToString());
            attributes.Add("uuid", IdentityProvider.GetIdentity());

            attributes.Add("ClientTest", DebugConfig.DraperClientTestAttribute.ToString());
            attributes.Add("ClientVersion", BuildInfoProvider.GetBuildVersion());
            attributes.Add("DaysSinceInstall", GetDaysSinceInstall());
            attributes.Add("PrimarySide", GetPrimarySide());
            attributes.Add("TotGems", GetTotalGems());
            attributes.Add("TotPlantPvEWins", GetTotalPlantPvEWinsString());
            attributes.Add("TotZombiePvEWins", GetTotalZombiesPvEWinsString());
            attributes.Add("ConsecutivePVEWins", GetConsecutivePveWinsString());
            attributes.Add("ConsecutivePVPWins", GetConsecutivePvpWinsString());
            attributes.Add("ConsecutivePVELoss", GetConsecutivePveLossesString());
            attributes.Add("ConsecutivePVPLoss", GetConsecutivePvpLossesString());
            attributes.Add("SessionWinsP", GetPlantWinsSinceSessionStartString());
            attributes.Add("SessionWinsZ", GetZombieWinsSinceSessionStartString());
            attributes.Add("gamesPlayed", GetTotalGamesPlayed());
            attributes.Add("SilverCardsOwned", GetTotalSilverCardsOwnedString());
            attributes.Add("Silver", GetAvailableSilver());
            attributes.Add("TotQuestComplete", GetTotalQuestCompletionsString());
            attributes.Add("DaysSinceLastQuest", GetDaysSinceLastQuestCompleted());
            // The A/B group value is passed through unchanged from the campaign group holder.
            attributes.Add("AbTests", SwrveCampaignGroupHolder.GetGroupsForDraper());
            attributes.Add("Rated", HasPlayerClickedOnRateUsAd());
            attributes.Add("DaysSincePvP", GetDaysSinceLastPvpString());
            attributes.Add("Currency", GetLocalCurrency());
            attributes.Add("QuestLinearProgression", QuestUtils.GetLinearQuestProgress().ToString(INTEGER_FORMAT));
            return attributes;
        }

        /// <summary>
        /// Unlike the other day calculations in this class, this reads DateTime.UtcNow directly
        /// rather than DateTimeFactory. "F2" follows the current culture, so the decimal separator
        /// may be a comma. Example: an install 36 hours ago gives 1.5 days, which prints as "1.50".
        /// </summary>
        private string GetDaysSinceInstall()
        {
            return DateTime.UtcNow
                .Subtract(PlayerInventoryHolder.GetLocalPlayerInventory().GetInstallDateTime())
                .TotalDays.ToString(DAYS_SINCE_INSTALL_FORMAT);
        }

        /// <summary>
        /// Plants wins only with strictly more completed PvE games, so a tie goes to "zombies".
        /// That includes a new player with 0 and 0.
        /// </summary>
        private string GetPrimarySide()
        {
            int plantGames = UserService.GetTagValue(UserTag.PvEGamesCompletedAsPlants);
            int zombieGames = UserService.GetTagValue(UserTag.PvEGamesCompletedAsZombies);
            return plantGames > zombieGames ? "plants" : "zombies";
        }

        /// <summary>
        /// Earned and purchased gems are summed. For example, 10 earned and 5 purchased gives "15".
        /// </summary>
        private string GetTotalGems()
        {
            PlayerInventory playerInventory = PlayerInventoryHolder.GetLocalPlayerInventory();
            return (playerInventory.GemsEarned + playerInventory.GemsPurchased).ToString(INTEGER_FORMAT);
        }

        private string GetTotalPlantPvEWinsString()
        {
            return GetTagValue (BravoNor.Engine.Data.UserTag.TotalPlantPvEWins);
        }

        /// <summary>
        /// Shared formatter for user tag counters. It reads the integer tag value and prints it
        /// with the "D" format.
        /// </summary>
        private string GetTagValue(UserTag tag)
        {
            return UserService.GetTagValue(tag).ToString(INTEGER_FORMAT);
        }

        private string GetTotalZombiesPvEWinsString()
        {
            return GetTagValue(UserTag.TotalZombiePvEWins);
        }

        /// <summary>
        /// Joins the PvE and PvP streaks with a comma, PvE first. For example, 3 and 1 give "3,1".
        /// </summary>
        private string GetConsecutiveWinsString()
        {
            string wins =
                String.Format(
                    "{0},{1}",
                    GetConsecutivePveWinsString(),
                    GetConsecutivePvpWinsString());
            return wins;
        }

        /// <summary>
        /// Same comma-joined layout as the win string, PvE losses first, then PvP losses.
        /// </summary>
        private string GetConsecutiveLossesString()
        {
            string losses =
                String.Format(
                    "{0},{1}",
                    GetConsecutivePveLossesString(),
                    GetConsecutivePvpLossesString());
            return losses;
        }

        /// <summary>
        /// Each streak getter fetches the local data again and formats one counter with "D", the
        /// same format as INTEGER_FORMAT.
        /// </summary>
        private string GetConsecutivePveWinsString()
        {
            return LocalDataProvider.GetLocalData().ConsecutivePveWins.ToString("D");
        }

        private string GetConsecutivePvpWinsString()
        {
            return LocalDataProvider.GetLocalData().ConsecutivePvpWins.ToString("D");
        }

        private string GetConsecutivePveLossesString()
        {
            return LocalDataProvider.GetLocalData().ConsecutivePveLosses.ToString("D");
        }

        private string GetConsecutivePvpLossesString()
        {
            return LocalDataProvider.GetLocalData().ConsecutivePvpLosses.ToString("D");
        }

        /// <summary>
        /// The session counters are reset to zero by the initialize command and raised by the
        /// update command.
        /// </summary>
        private string GetPlantWinsSinceSessionStartString()
        {
             return LocalDataProvider.GetLocalData().PlantWinsSinceSessionStart.ToString("D");
        }

        private string GetZombieWinsSinceSessionStartString()
        {
            return LocalDataProvider.GetLocalData().ZombieWinsSinceSessionStart.ToString("D");
        }

        /// <summary>
        /// Counts only completed PvE games, from the same two tags GetPrimarySide compares, so PvP
        /// games are not included.
        /// </summary>
        private string GetTotalGamesPlayed()
        {
            int plantGames = UserService.GetTagValue(UserTag.PvEGamesCompletedAsPlants);
            int zombieGames = UserService.GetTagValue(UserTag.PvEGamesCompletedAsZombies);
            return (plantGames + zombieGames).ToString(INTEGER_FORMAT);
        }

        private string GetTotalSilverCardsOwnedString()
        {
            int cardOwnershipCount = SilverCardsInfoProvider.GetSilverCardsOwnedCount();
            return cardOwnershipCount.ToString(INTEGER_FORMAT);
        }

        private string GetAvailableSilver()
        {
            int availableSilver = PlayerInventoryHolder.GetLocalPlayerInventory().GetAvailableSilver();
            return availableSilver.ToString(INTEGER_FORMAT);
        }

        private string GetTotalQuestCompletionsString()
        {
            return GetTagValue (UserTag.TotalQuestCompletions);
        }

        /// <summary>
        /// Returns 0 when no quest completion date is stored; otherwise see WholeDaysSincePlus1.
        /// </summary>
        private string GetDaysSinceLastQuestCompleted()
        {
            DateTime? dateQuestCompleted = UserService.GetDate(NamedDates.LastQuestCompleted);
            return WholeDaysSincePlus1(dateQuestCompleted).ToString("D");
        }

        private string GetDaysSinceLastPvpString()
        {
            DateTime? dateOfLastPvp = UserService.GetDate(NamedDates.LastPvpGamePlayed);
            return WholeDaysSincePlus1(dateOfLastPvp).ToString(INTEGER_FORMAT);
        }

        /// <summary>
        /// Returns 0 when there is no date; otherwise the floor of elapsed days plus one. So 1
        /// means within the last day: 0.4 days ago gives floor(1.4) = 1, and 2.7 days ago gives 3.
        /// A date less than a day in the future also gives 0.
        /// </summary>
        private int WholeDaysSincePlus1(DateTime? dateCompleted)
        {
            int daysSince;
            if (!dateCompleted.HasValue)
            {
                daysSince = 0;
            }
            else
            {
                // GetValueOrDefault is reached only after HasValue was checked, so it always
                // returns the stored date here.
                daysSince = (int) Math.Floor(DaysSinceDateTime(dateCompleted.GetValueOrDefault()) + 1);
            }
            return daysSince;
        }

        /// <summary>
        /// Uses the injected DateTimeFactory clock, so its time source governs both the quest and
        /// PvP day counts.
        /// </summary>
        private double DaysSinceDateTime(DateTime dateTime)
        {
            return DateTimeFactory.UtcNow().Subtract(dateTime).TotalDays;
        }

        /// <summary>
        /// A stored boolean printed as "True" or "False".
        /// </summary>
        private string HasPlayerClickedOnRateUsAd()
        {
            return LocalDataProvider.GetLocalData().ClickedOnRateUsDraperAd.ToString();
        }

        private string GetLocalCurrency()
        {
            string currencyCode = LocalDataProvider.GetLocalData().LocalCurrency;
            // Both a null and an empty currency code are reported as "Unknown", so the attribute
            // is never empty.
            if (string.IsNullOrEmpty(currencyCode))
            {
                currencyCode = "Unknown";
            }
            return currencyCode;
        }
    }
}
