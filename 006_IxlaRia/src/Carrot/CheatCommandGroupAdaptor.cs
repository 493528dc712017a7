using UnityEngine;

namespace Carrot
{
	public class CheatCommandGroupAdaptor : CheatCommandToggleAdaptor
	{
		public override void SetData (object data)
		{
			// The base call sets Key, which must happen before the path lookup below.
			base.SetData(data);

			// Highlight the group if any of its parents are selected
			string selectedPath = CarrotCheatManager.Instance.SelectedCommandPath;

			string path = CarrotCheatManager.Instance.CommandDatabase.FindPathForCommand(Key);
			// A prefix test: the group is highlighted when the selected path starts with this
			// group's path. For example, with "A~B" selected, the groups "A" and "A~B" are both
			// lit.
			bool shouldBeActive = selectedPath.IndexOf(path) == 0;
			ShowActive (shouldBeActive);
		}
	}
}
