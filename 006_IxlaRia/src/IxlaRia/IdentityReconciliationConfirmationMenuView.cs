/*
 * Shows one chosen identity for a final confirm-or-cancel step and turns its two buttons into
 * signals that the mediator listens to. Setup fills the labels from a single IdentityData, either
 * as an existing profile or as a new one.
 */
using UnityEngine;
using UnityEngine.UI;

namespace IxlaRia
{
	public class IdentityReconciliationConfirmationMenuView : ScreenView
	{
		[SerializeField] public GameObject NameLabel;
		[SerializeField] public GameObject LastPlayedLabel;
		[SerializeField] public GameObject CardsCollectedLabel;
		[SerializeField] public GameObject NewProfileLabel;
		[SerializeField] public GameObject StartNewGameLabel;

		[SerializeField] public Button ConfirmButton;
		public strange.extensions.signal.impl.Signal OnConfirmButtonPressedSignal;

		[SerializeField] public Button CancelButton;
		public strange.extensions.signal.impl.Signal OnCancelButtonPressedSignal;


		protected override void Awake ()
		{
			base.Awake ();

			// Each button click is forwarded through its own signal, and OnDestroy clears the
			// button listeners again.
			OnConfirmButtonPressedSignal = new strange.extensions.signal.impl.Signal ();
			ViewUtils.BindSignalToButton (ConfirmButton, OnConfirmButtonPressedSignal);

			OnCancelButtonPressedSignal = new strange.extensions.signal.impl.Signal ();
			ViewUtils.BindSignalToButton (CancelButton, OnCancelButtonPressedSignal);
		}

		protected override void OnDestroy ()
		{
			ConfirmButton.onClick.RemoveAllListeners ();
			CancelButton.onClick.RemoveAllListeners ();

			base.OnDestroy ();
		}

		public void Setup(IdentityData data)
		{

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
				lastPlayedLabelText.text = lastPlayedLabelText.text + " " + data.GetLastPlayed();
				TMPro.TextMeshProUGUI cardsCollectedLabelText = CardsCollectedLabel.GetComponent<TMPro.TextMeshProUGUI> ();
				cardsCollectedLabelText.text = cardsCollectedLabelText.text + " " + data.GetCardsCollected();
				NewProfileLabel.SetActive (false);
				StartNewGameLabel.SetActive (false);
			}
		}

		/// <summary>
		/// Returns false on every call, so the dialog reports that it cannot be force-closed and is
		/// left through the confirm, cancel and close handlers.
		/// </summary>
		public override bool CanForceClose ()
		{
			return false;
		}
	}
}
