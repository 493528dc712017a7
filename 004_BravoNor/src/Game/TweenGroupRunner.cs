/*
 * Tracks a group of LeanTween tweens and calls OnComplete once the last one still tracked
 * finishes. Cancel stops every tracked tween, and Reset clears both the list and the callback.
 */
using System.Collections.Generic;

namespace BravoNor.Game
{
	public class TweenGroupRunner
	{
		public System.Action OnComplete;

		private readonly List<LTDescr> RunningTweens = new List<LTDescr>();
		
		public TweenGroupRunner() {}

		public void Cancel()
		{
			foreach (var tween in RunningTweens)
			{
				tween.cancel();
			}
			Reset();
		}

		public void Reset()
		{
			RunningTweens.Clear();
			OnComplete = null;
		}


		public void AddTween(LTDescr tween)
		{
			// This replaces any completion callback already set on the tween and passes the tween
			// itself, so HandleTweenComplete can remove it.
			tween.onCompleteObject = HandleTweenComplete;
			tween.onCompleteParam = tween;
			RunningTweens.Add(tween);
		}

		private void HandleTweenComplete(object tween)
		{
			RunningTweens.Remove((LTDescr)tween);
			if (IsComplete() && OnComplete != null)
			{
				OnComplete();
			}
		}

		private bool IsComplete()
		{
			return 0 == RunningTweens.Count;
		}
	}
}
