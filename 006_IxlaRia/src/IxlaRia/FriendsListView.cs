/*
 * Keeps a list of friend rows in sorted order. A FriendRecord list sets the order, a map from
 * persona id to view holds the row objects, and each row's sibling position is reordered to match
 * the comparer. The view also shows a localized count of rows. Callers add rows with AddEntry,
 * then call EntriesUpdated to sort and recount. RemoveEntry and Clear destroy row GameObjects,
 * while OnDestroy only drops the collections.
 */
namespace IxlaRia
{
	using System;
	using UnityEngine;
	using System.Collections.Generic;
	using strange.extensions.mediation.impl;
	using TMPro;
	using System.Linq;

	public class FriendsListView: View
	{
		[SerializeField]
		public GameObject TitleBar;

		[SerializeField]
		public TextMeshProUGUI CountText;

		/// <summary>
		/// Both collections are created on the first AddEntry and set back to null by ClearEntries,
		/// so every reader checks them for null.
		/// </summary>
		List<FriendRecord> EntryList;
		Dictionary<string, View> EntryViews;
		IComparer<FriendRecord> Comparer;

		ILocalizer Localizer;

		public void SetSortComparer(IComparer<FriendRecord> comparer)
		{
			this.Comparer = comparer;
		}

		public void SetLocalizer(ILocalizer localizer)
		{
			this.Localizer = localizer;
		}

		public void SetVisibility(bool visible)
		{
			if(this.gameObject.activeSelf && !visible)
			{
				gameObject.SetActive(false);
			}
			else if(!this.gameObject.activeSelf && visible)
			{
				gameObject.SetActive(true);
			}
		}

		public void AddEntry(FriendRecord friendData, View entryView)
		{
			if(null == this.EntryList)
			{
				this.EntryList = new List<FriendRecord>();
			}

			// Removing and then adding keeps a single copy of the record and moves it to the end;
			// the match uses the record's Equals, while the view map is keyed by PersonaId.
			this.EntryList.Remove(friendData);
			this.EntryList.Add(friendData);

			if(null == this.EntryViews)
			{
				this.EntryViews = new Dictionary<string, View>();
			}

			// Replacing a map entry does not destroy the view it held before.
			if(this.EntryViews.ContainsKey(friendData.PersonaId))
			{
				this.EntryViews.Remove(friendData.PersonaId);
			}

			this.EntryViews.Add(friendData.PersonaId, entryView);
		}

		public void EntriesUpdated()
		{
			this.SortEntries();
			this.UpdateFriendsCount();
		}

		public void SortEntries()
		{
			if(null != this.Comparer && null != this.EntryList)
			{
				this.EntryList.Sort(this.Comparer);

				for(int i = 0; i <this.EntryList.Count; ++i)
				{
					// Every listed record must have a view under its persona id; a missing key
					// makes this indexer throw KeyNotFoundException.
					View view = this.EntryViews[this.EntryList[i].PersonaId];
					if(view != null)
					{
						// Offset by one so sorted rows start at sibling index 1; the third sorted
						// entry (i = 2) moves to sibling index 3.
						view.gameObject.transform.SetSiblingIndex(i + 1);
					}
				}
			}
		}


		public View GetView(string personaId)
		{
			View view = null;
			if(null != this.EntryViews)
			{
				this.EntryViews.TryGetValue(personaId, out view);
			}

			return view;
		}

		public void RemoveEntry(string personaId)
		{
			if(null != this.EntryList)
			{
				// An unknown persona id does nothing; the list is not re-sorted or recounted here,
				// which EntriesUpdated does.
				this.RemoveByPersonaId(personaId);
			}
		}

		public bool IsListEmpty()
		{
			return (null == this.EntryList || this.EntryList.Count == 0);
		}

		private void RemoveByPersonaId(string personaId)
		{
			if(null == this.EntryList)
			{
				return;
			}

			for(int i = 0; i <this.EntryList.Count; ++i)
			{
				if(this.EntryList[i].PersonaId == personaId)
				{
					GameObject.Destroy(this.EntryViews[personaId].gameObject);
					this.EntryViews.Remove(personaId);
					this.EntryList.RemoveAt(i);
					break;
				}
			}
		}

		void UpdateFriendsCount()
		{
			// Shows "0" when the list is null or no localizer has been set.
			string count = "0";

			if(null != this.EntryList && null != this.Localizer)
			{
				count = this.Localizer.GetLocalizedNumber(EntryList.Count);
			}

			if(null != this.CountText)
			{
				this.CountText.text = count;
			}
		}

		protected override void OnDestroy()
		{
			this.ClearEntries();
			base.OnDestroy();
		}

		public void Clear()
		{
			if(null != EntryViews)
			{
				foreach(KeyValuePair<string, View> pair in this.EntryViews)
				{
					// Destroys each row object before the references are dropped by ClearEntries.
					GameObject.Destroy(pair.Value.gameObject);
				}
			}

			this.ClearEntries();
		}

		void ClearEntries()
		{
			if(null != this.EntryList)
			{
				this.EntryList.Clear();
				this.EntryList = null;
			}

			if(null != this.EntryViews)
			{
				this.EntryViews.Clear();
				this.EntryViews = null;
			}
		}
	}
}
