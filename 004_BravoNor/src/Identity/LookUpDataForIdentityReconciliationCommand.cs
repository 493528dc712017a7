using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using BravoNor.Application;
using BravoNor.Engine;
using BravoNor.Engine.Data;
using BravoNor.Engine.Dtos;
using BravoNor.Social;
using BravoNor.Utilities;

namespace BravoNor.Identity
{
    /// <summary>
    /// Gathers, for each conflicted persona, what the player needs to pick one: when that persona
    /// last played (its latest PvP game or quest, in epoch seconds, as the reconciliation screen reads it) and how
    /// many different cards it holds. The data is read from the
    /// persona's own save folder (the one PlayerDataStoreLocator gives while it is the identity); a
    /// persona that never saved on this device shows no date and no cards.
    /// </summary>
    public class LookUpDataForIdentityReconciliationCommand : HeroesCommand
    {
        private const string INVENTORY_FILE_NAME = "PlayerInventory";
        private const string USER_FILE_NAME = "User";

        private static readonly NamedDates[] PlayedDates = { NamedDates.LastPvpGamePlayed, NamedDates.LastQuestCompleted };

        [Inject]
        public SocialService SocialService { private get; set; }

        [Inject]
        public OnLookUpDataForIdentityReconciliationCompletedSignal CompletedSignal { private get; set; }

        [Inject]
        public FileSystem FileSystem { private get; set; }

        [Inject]
        public ISerializationPlatform SerializationPlatform { private get; set; }

        [Inject]
        public ChannelLogger ChannelLogger { private get; set; }

        public override void Execute()
        {
            IdentityDataSet set = new IdentityDataSet();
            List<string> personaIds = SocialService.GetConflictedPersonaIDs();
            if (personaIds != null)
            {
                for (int i = 0; i < personaIds.Count; i++)
                {
                    set.DataSet.Add(LookUp(i, personaIds[i]));
                }
            }

            CompletedSignal.Dispatch(set);
        }

        private IdentityDataSetEntry LookUp(int index, string personaId)
        {
            string basePath = Path.DirectorySeparatorChar + personaId + Path.DirectorySeparatorChar;

            int cardsCollected = 0;
            GenericProtobufPersister<PlayerInventory> inventoryPersister = GetPersister<PlayerInventory>(basePath + INVENTORY_FILE_NAME);
            if (inventoryPersister.FileExists())
            {
                foreach (var card in inventoryPersister.LoadOrCreate().Cards)
                {
                    if (card.Value > 0)
                    {
                        cardsCollected++;
                    }
                }
            }

            string lastPlayed = string.Empty;
            GenericProtobufPersister<User> userPersister = GetPersister<User>(basePath + USER_FILE_NAME);
            if (userPersister.FileExists())
            {
                long latest = LatestPlayedDate(userPersister.LoadOrCreate());
                if (latest > 0)
                {
                    lastPlayed = latest.ToString(CultureInfo.InvariantCulture);
                }
            }

            return new IdentityDataSetEntry
            {
                Index = index,
                PersonaID = personaId,
                LastPlayed = lastPlayed,
                CardsCollected = cardsCollected.ToString(CultureInfo.InvariantCulture)
            };
        }

        /// <summary>
        /// Dates are kept as epoch seconds under "ND-" and the date's number, grouped by how their
        /// conflicts are settled (as LocalUserService stores them).
        /// </summary>
        private static long LatestPlayedDate(User user)
        {
            long latest = 0;
            foreach (var group in user.NamedDates.Values)
            {
                foreach (NamedDates namedDate in PlayedDates)
                {
                    long value;
                    if (group.TryGetValue("ND-" + (int)namedDate, out value) && value > latest)
                    {
                        latest = value;
                    }
                }
            }
            return latest;
        }

        private GenericProtobufPersister<T> GetPersister<T>(string path) where T : new()
        {
            return GenericProtobufPersister<T>.GetInstance(path, FileSystem, SerializationPlatform, ChannelLogger);
        }
    }
}
