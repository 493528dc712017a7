using System.Collections.Generic;
using System.Text;

namespace Carrot
{
	/// <summary>
	/// A named list of log lines. Attach shows it in the multi-log viewer, Detach takes it out again.
	/// </summary>
	[System.Serializable]
	public class CarrotLog : CarrotLogSourceBase
	{
		/// <summary>
		/// The oldest lines are dropped once the log holds this many.
		/// </summary>
		public int MaxEntries = 500;

		public List<CarrotMultiLogEntry> Entries = new List<CarrotMultiLogEntry>();

		public CarrotLog ()
			: base()
		{
		}

		public void Add(string text, CarrotLogVerbosity verbosity)
		{
			Entries.Add(new CarrotMultiLogEntry { Text = text, Verbosity = verbosity });
			if (Entries.Count > MaxEntries)
			{
				Entries.RemoveRange(0, Entries.Count - MaxEntries);
			}
		}

		public void Attach()
		{
			if (CarrotMultiLogSystem.Exists)
			{
				CarrotMultiLogSystem.Instance.Add(this);
			}
		}

		public void Detach()
		{
			if (CarrotMultiLogSystem.Exists)
			{
				CarrotMultiLogSystem.Instance.Remove(this);
			}
		}

		public override string GetAsMultiLineString(bool richText)
		{
			StringBuilder text = new StringBuilder();
			foreach (CarrotMultiLogEntry entry in Entries)
			{
				if (richText && entry.Verbosity >= CarrotLogVerbosity.Warn)
				{
					string color = entry.Verbosity == CarrotLogVerbosity.Error ? "red" : "yellow";
					text.Append("<color=").Append(color).Append(">").Append(entry.Text).Append("</color>");
				}
				else
				{
					text.Append(entry.Text);
				}
				text.Append('\n');
			}
			return text.ToString();
		}
	}
}
