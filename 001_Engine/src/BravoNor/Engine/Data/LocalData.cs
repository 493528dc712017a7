using System;
using System.Collections.Generic;
using System.Linq;
using BravoNor.Advertising;
using BravoNor.Common;
using BravoNor.Engine.ProtoRegister;
using ProtoBuf;

namespace BravoNor.Engine.Data
{
    /// <summary>
    /// Each field number is that property's identity in saved data. Keep the numbers unchanged and
    /// never reuse a retired one, or older saves will read into the wrong property.
    /// </summary>
    [ProtoContract]
    public class LocalData : ProtobufRegisterable
    {
        /// <summary>
        /// Nothing initializes this set, so it reads back as null when a save has no entries for
        /// it, including when it was saved empty.
        /// </summary>
        [ProtoMember(1)]
        public HashSet<int> SeenCards { get; set; }

        [ProtoMember(2)]
        public HashSet<int> SeenCardCopies { get; set; }

        [ProtoMember(3)]
        public HashSet<string> SeenHeroes { get; set; }

        [ProtoMember(4)]
        public DateTime LastGameCompleted { get; set; }

        /// <summary>
        /// IsRequired makes the value be written even when it equals its default, so a zero volume
        /// or a false flag is saved explicitly rather than left out.
        /// </summary>
        [ProtoMember(5, IsRequired = true)]
        public float SfxVolume { get; set; }

        [ProtoMember(6, IsRequired = true)]
        public float MusicVolume { get; set; }

        [ProtoMember(7, IsRequired = true)]
        public bool SendNotifications { get; set; }

        [ProtoMember(8, IsRequired = true)]
        public bool EnableUsageSharing { get; set; }

        [ProtoMember(9)]
        public DateTime Birthdate { get; set; }

        [ProtoMember(10, IsRequired = true)]
        public bool IsAgeCompliant { get; set; }

        [ProtoMember(11)]
        public string LastNodeAttempted { get; set; }

        [ProtoMember(12)]
        public DateTime LastQuestRefresh { get; set; }

        /// <summary>
        /// Tracks user progression through various "plot-points"
        /// </summary>
        [ProtoMember(13)]
        public List<string> NarrativesSeen { get; set; }

        /// <summary>
        /// Stores a value of whether the player has clicked on the rate-us draper ad.
        /// Responsible for preventing the ad from being shown again after the user has clicked on it.
        /// </summary>
        [ProtoMember(14, IsRequired = true)]
        public bool ClickedOnRateUsDraperAd { get; set; }

        /// <summary>
        /// Stores a map of [Controller-name] => [date] for when the last deck refresh was suggested
        /// </summary>
        [ProtoMember(15)]
        public Dictionary<string, DateTime> LastDeckRefreshSuggestedForHero { get; set; }

        /// <summary>
        /// The last time the player actually re-shuffled their cards
        /// </summary>
        [ProtoMember(16)]
        public Dictionary<string, DateTime> LastDeckRefreshedForHero { get; set; }

        /// <summary>
        /// Stores timestamp for when the user last earned new rewards from the card caches
        /// </summary>
        [ProtoMember(17)]
        public DateTime LastReceivedNewCards { get; set; }

        /// <summary>
        /// Facilitates knowing whether swrve has been initialized at least once
        /// </summary>
        [ProtoMember(18, IsRequired = true)]
        public bool SwrveHasEverBeenFullyInitialized { get; set; }

        /// <summary>
        /// Facilitates associating a controller of a particular artistic faction with a deck of a particular artistic faction
        /// </summary>
        [ProtoMember(19)]
        public Dictionary<FactionType, KeyValuePair<string, string>> RecentDecks { get; set; }

        [ProtoMember(20, IsRequired = true)]
        public FactionType PvpFaction { get; set; }

        [ProtoMember(21, IsRequired = true)]
        public PvpMode PvpMode { get; set; }

        [ProtoMember(22, IsRequired = true)]
        public bool HasCompletedFtue { get; set; }

        /// <summary>
        /// Like the other collections here, this list is null after loading a save that holds no
        /// packs, so readers must allow for null.
        /// </summary>
        [ProtoMember(23)]
        public List<UnopenedBoosterPack> UnopenedBoosterPacks { get; set; }

        [ProtoMember(24)]
        public Dictionary<FactionType, List<KeyValuePair<string, string>>> RecentDeckLists { get; set; }

        [ProtoMember(25, IsRequired = true)]
        public PlayerDataLevel PlayerDataLevel { get; set; }

        [ProtoMember(26)]
        public string LastKnownPvpMatchId { get; set; }
    }
}
