/*
 * Shows the deck name and a formatted card count, and drives optional count animations through an
 * Animator. When no Animator is assigned, every animation call does nothing.
 */
#region using

using TMPro;
using UnityEngine;

#endregion

namespace BravoNor.UI
{
	public class DeckHeaderDeckInfoBarView : MonoBehaviour
	{
		public TextMeshProUGUI DeckNameLabel;
		public TextMeshProUGUI DeckCardCountLabel;

		public Animator CardCountAnimator;
		public string AddAnimTrigger;
		public string RemoveAnimTrigger;
		public string TooManyAnimTrigger;
		public string NotEnoughAnimParam;

		/// <summary>
		/// With the default format, count 28 and max 40 display as "28/40".
		/// </summary>
		public string CardCountFormatString = "{0}/{1}";

		public void SetDeckName(string newName)
		{
			this.DeckNameLabel.text = newName;
		}

		public void SetDeckCardCount(int count, int max)
		{
			this.DeckCardCountLabel.text = string.Format(this.CardCountFormatString, count, max);

			if (this.CardCountAnimator != null)
			{
				// The flag is true only below the maximum. For example, 30 of 40 sets it, while 40
				// of 40 and 41 of 40 clear it.
				this.CardCountAnimator.SetBool(this.NotEnoughAnimParam, count < max);
			}
		}

		public void PlayAdd()
		{
			if (this.CardCountAnimator != null)
			{
				this.CardCountAnimator.SetTrigger(this.AddAnimTrigger);
			}
		}

		public void PlayRemove()
		{
			if (this.CardCountAnimator != null)
			{
				this.CardCountAnimator.SetTrigger(this.RemoveAnimTrigger);
			}
		}

		public void PlayTooMany()
		{
			if (this.CardCountAnimator != null)
			{
				this.CardCountAnimator.SetTrigger(this.TooManyAnimTrigger);
			}
		}
	}
}
