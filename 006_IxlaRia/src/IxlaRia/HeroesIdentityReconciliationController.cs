using strange.extensions.signal.impl;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;

namespace IxlaRia
{
	/// <summary>
	/// Gathers profile data for each conflicting persona, then display names, then formats
	/// last-played dates before the selection screen is shown.
	/// </summary>
	public class HeroesIdentityReconciliationController : IdentityReconciliationController
	{
		[Inject]
		public StartFetchDataForIdentityReconciliationSignal StartFetchDataForIdentityReconciliationSignal { private get; set; }

		[Inject]
		public OnCompleteFetchDataForIdentityReconciliationSignal OnCompleteFetchDataForIdentityReconciliationSignal { private get; set; }

		[Inject]
		public ILocalizer Localizer { private get; set; }

        protected override void GatherIdentityDataForConflictingIDs()
        {
            List<String> personasIdsFromNimble = new List<String>();//that we have with us locally, useful for further inspecting the information
            for (int i = 0; i < IdentityData.Length; i++)
            {
                personasIdsFromNimble.Add(IdentityData[i].GetPersonaID());
            }

            // AddOnce means each gather handles only one completion; a repeated gather has to
            // register again. It is added before the fetch is dispatched, as the game's look-up
            // may complete within the dispatch.
            OnCompleteFetchDataForIdentityReconciliationSignal.AddOnce(OnIdentityDataPopulated);

            IxlaRiaWrapper.Instance.ixlaRiaInterface.DispatchSignalWithValue<StartFetchDataForIdentityReconciliationSignal,
                                                                    List<String>>(personasIdsFromNimble);
        }

        private void OnIdentityDataPopulated(IdentityData[] data)
        {
            //make a copy of the identity data for us, we need to create a copy of the array as well as each IdentityData object in it.
            IdentityData = new IdentityData[data.Length];
            for (int i = 0; i < data.Length; i++)
            {
                IdentityData[i] = new IdentityData(data[i]);
            }
            
            GatherDisplayNamesForProfiles();

        }

        /*Gather/fetch the name of each profile for easier identification*/
        private void GatherDisplayNamesForProfiles()
        {
            // A set drops duplicate persona IDs, so each persona is requested once even if several
            // entries share it.
            HashSet<string> personaIDSet = new HashSet<string>();
            for (int i = 0; i < IdentityData.Length; i++)
            {
                personaIDSet.Add(IdentityData[i].GetPersonaID());
            }

            IxlaRiaWrapper.Instance.RequestPersonaForPersonaIds(personaIDSet, OnPersonasReceived);
        }

        public void OnPersonasReceived(Dictionary<string, NimbleBridge_NexusPersona> personaMap, NimbleBridge_Error error)
        {
            // On error the names are left as they were, but dates are still converted and the
            // screen is still shown.
            if (error != null && !error.IsNull())
            {
                IxlaRiaLog.LogError("=> Unable to fetch display names from Nimble: " + error.GetReason());
            }
            else
            {
                for (int i = 0; i < IdentityData.Length; i++)
                {
                    // Entries whose persona is missing from the map keep their existing display
                    // name.
                    if (personaMap.ContainsKey(IdentityData[i].GetPersonaID()))
                    {
                        //do a sanity check on the current profile name
                        string updatedName = DoSanityCheckOnName(personaMap[IdentityData[i].GetPersonaID()].displayName, i + 1);
                        IdentityData[i].SetDisplayName(updatedName);
                    }
                }
            }

            ConvertLastPlayedTimeFromEpochToDateTime();

            //now display the identity reconciliation screen
            ShowIdentityReconciliationScreen();
        }

        /*Convert the time from epoch to DateTime*/
        private void ConvertLastPlayedTimeFromEpochToDateTime()
        {
            for (int i = 0; i < IdentityData.Length; i++)
            {
                // A missing or unparsable value yields 0, which becomes 1 January 1970 and is
                // still shown, but the entry is flagged as corrupt.
                long timeStamp = GetTimeStamp(IdentityData[i].GetLastPlayed());

                //check for corrupted data
                bool badLastPlayedTimeStampInDB = CheckForCorruptedData(IdentityData[i].GetLastPlayed());
                if (badLastPlayedTimeStampInDB)
                {
                    IdentityData[i].isDataCorrupt = true;
                }

                DateTime time = FromUnixTime(timeStamp);
                // "D" is the long date pattern, so only the date is shown, not the time.
                string lastPlayed = Localizer.GetLocalizedDate(time, "D");
                IdentityData[i].SetLastPlayed(lastPlayed);
            }
        }


        private long GetTimeStamp(string time)
        {
            long timeStamp;
            // The parse result is ignored on purpose; on failure the out value is 0.
            long.TryParse(time, out timeStamp);
            return timeStamp;
        }


        private bool CheckForCorruptedData(string lastPlayed)
        {
            // Zero counts as corrupt because it is also what a failed parse returns.
            if (String.IsNullOrEmpty(lastPlayed) || GetTimeStamp(lastPlayed) == 0)
            {
                return true;//either lastPlayed data is null/empty/corrupted
            }

            return false;//everything is fine with this data
        }

        private DateTime FromUnixTime(long unixTime)
        {
            DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // The value is read as seconds, for example 86400 gives 2 January 1970 UTC.
            return epoch.AddSeconds(unixTime);
        }

        private string DoSanityCheckOnName(string name, int profileNumber)
        {
            // Only the length is checked, so any real name of exactly that length is also
            // replaced.
            if (name.Length == GlobalValues.LENGTH_OF_DISPLAY_NAME_SET_BY_NIMBLE_BY_DEFAULT)
            {
                //name generated by default, replace it
                StringBuilder newName = new StringBuilder(Localizer.HasLocalization(GlobalValues.PROFILE) ? 
                    Localizer.GetLocalizedString(GlobalValues.PROFILE) : "Profile")
                        .Append(" ").Append(profileNumber.ToString());
                return newName.ToString();
            }

            return name;
        }
	}
}
