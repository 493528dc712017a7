/*
 * Test controller that shows a rank on a PvP profile view and cycles ranks, wrapping to 0 at the
 * end of the shorter sprite list.
 */
using System.Collections.Generic;
using BravoNor.PVP;
using UnityEngine;

namespace BravoNor.UI
{
	public class PvpProfileWidgetTestController : MonoBehaviour
	{
		public PvpProfileView PvpProfileView;
		public List<Sprite> BorderSprites;
		public List<Sprite> StarSprites;

		private int CurrentRank;

		public void Awake()
		{
			CurrentRank = 0;
			SetRank(CurrentRank);
		}

		public void CycleRank()
		{
			CurrentRank++;
			if(CurrentRank >= BorderSprites.Count || CurrentRank >= StarSprites.Count)
			{
				CurrentRank = 0;
			}
			SetRank(CurrentRank);
		}

		private void SetRank(int rank)
		{
			var data = new PvpRankProfileData();
			// Rank index 0 displays as rank 1 with one star.
			data.CurrentRank = rank + 1;
			data.CurrentStars = rank + 1;
			data.FrameForRankSprite = BorderSprites[rank];
			data.StarForRankSprite = StarSprites[rank];
			PvpProfileView.SetData(data);
		}
	}
}
