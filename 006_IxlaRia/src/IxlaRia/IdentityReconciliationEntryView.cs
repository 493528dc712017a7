using UnityEngine;
using UnityEngine.UI;
using strange.extensions.mediation.impl;

namespace IxlaRia
{
	/// <summary>
	/// View of an entry for the Identity Reconciliation screen
	/// </summary>
	public class IdentityReconciliationEntryView : View
	{
		[SerializeField] public GameObject OnSelectedIcon;
		[SerializeField] public GameObject NameLabel;
		[SerializeField] public GameObject LastPlayedLabel;
		[SerializeField] public GameObject CardsCollectedLabel;
		[SerializeField] public GameObject NewProfileLabel;
		[SerializeField] public GameObject StartNewGameLabel;

		[SerializeField] public Button AcceptIdentityButton;
		public strange.extensions.signal.impl.Signal OnAcceptIdentityButtonPressedSignal;

		/// <summary>
		/// Holds this entry's own copy, set in Setup.
		/// </summary>
		public IdentityData IdentityData;

		protected override void Awake ()
		{
			base.Awake ();

			OnAcceptIdentityButtonPressedSignal = new strange.extensions.signal.impl.Signal ();
			ViewUtils.BindSignalToButton (AcceptIdentityButton, OnAcceptIdentityButtonPressedSignal);
		}

		/// <summary>
		/// Initialize.
		/// </summary>
		/// <param name="data">Data.</param>
		public void Setup(IdentityData data)
		{
			// A copy is kept, so changing the source data later does not change what this entry
			// reports.
			IdentityData = new IdentityData (data);

			// Initially, the entry is not selected.
			SelectIdentity (false);

			//don't show these if we are in the middle of creating a new profile
			if (string.Equals (data.GetCardsCollected(), GlobalValues.CARDS_COLLECTED_FOR_A_NEW_PROFILE.ToString ())) {
				NameLabel.SetActive (false);
				LastPlayedLabel.SetActive (false);
				CardsCollectedLabel.SetActive (false);
				NewProfileLabel.SetActive (true);
				StartNewGameLabel.SetActive (true);
			} else {
				NameLabel.GetComponent<Text> ().text = data.GetDisplayName();
				TMPro.TextMeshProUGUI lastPlayedLabelText = LastPlayedLabel.GetComponent<TMPro.TextMeshProUGUI> ();
				// This appends to the current label text, so a second Setup on a reused entry
				// repeats the value.
				lastPlayedLabelText.text = lastPlayedLabelText.text + " " + data.GetLastPlayed();
				TMPro.TextMeshProUGUI cardsCollectedLabelText = CardsCollectedLabel.GetComponent<TMPro.TextMeshProUGUI> ();
				cardsCollectedLabelText.text = cardsCollectedLabelText.text + " " + data.GetCardsCollected();
				NewProfileLabel.SetActive (false);
				StartNewGameLabel.SetActive (false);
			}
		}

		/// <summary>
		/// Enable/disable the On Selected icon.
		/// </summary>
		/// <param name="toggle">If set to <c>true</c> toggle.</param>
		public void SelectIdentity(bool toggle)
		{
			OnSelectedIcon.SetActive (toggle);
		}

        /// <summary>
        /// Shows or hides this entry's game object.
        /// </summary>
        /// <param name="visible">true if visible, false otherwise</param>
        public void SetVisibility(bool visible)
        {
            // Only an actual change of state calls SetActive, so asking for the state it already
            // has does nothing.
            if (gameObject.activeSelf && !visible)
            {
                gameObject.SetActive(false);
            }
            else if (!gameObject.activeSelf && visible)
            {
                gameObject.SetActive(true);
            }
        }

		protected override void OnDestroy ()
		{
			AcceptIdentityButton.onClick.RemoveAllListeners ();

			base.OnDestroy ();
		}
	}
}
