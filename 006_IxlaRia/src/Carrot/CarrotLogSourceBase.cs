namespace Carrot
{
	/// <summary>
	/// Something the log viewer can show under a name, as one block of text.
	/// </summary>
	[System.Serializable]
	public abstract class CarrotLogSourceBase
	{
		public string Name;

		protected CarrotLogSourceBase ()
		{
		}

		public abstract string GetAsMultiLineString(bool richText);
	}
}
