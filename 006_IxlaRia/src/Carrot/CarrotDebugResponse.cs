using UnityEngine;

namespace Carrot
{
	/// <summary>
	/// A debug log source holding the latest answer of each kind: SetText replaces the line shown
	/// under a title.
	/// </summary>
	[AddComponentMenu ("Carrot/Cheats/Debug Response")]
	public class CarrotDebugResponse : SpawningSingletonMonoBehaviour<CarrotDebugResponse>
	{
		private readonly CarrotSimpleTextLog Log = new CarrotSimpleTextLog("Responses");
		private readonly System.Collections.Generic.Dictionary<string, string> Lines = new System.Collections.Generic.Dictionary<string, string>();

		void Start()
		{
			if (CarrotMultiLogSystem.Exists)
			{
				CarrotMultiLogSystem.Instance.Add(Log);
			}
		}

		public void SetText(string title, string text)
		{
			Lines[title] = text;
			System.Text.StringBuilder all = new System.Text.StringBuilder();
			foreach (var line in Lines)
			{
				all.Append(line.Key).Append(": ").Append(line.Value).Append('\n');
			}
			Log.Text = all.ToString();
		}

		protected override void OnDestroy()
		{
			if (CarrotMultiLogSystem.Exists)
			{
				CarrotMultiLogSystem.Instance.Remove(Log);
			}
			base.OnDestroy();
		}
	}
}
