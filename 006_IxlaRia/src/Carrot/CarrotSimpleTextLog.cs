namespace Carrot
{
	/// <summary>
	/// A base for simple text logging.
	/// </summary>
	[System.Serializable]
	public class CarrotSimpleTextLog : CarrotLogSourceBase
	{
		public string Text;

		public CarrotSimpleTextLog (string Name)
			: base()
		{
			this.Name = Name;
		}

		public override string GetAsMultiLineString(bool richText)
		{
			// The whole text is returned as stored, so a null Text yields null and the richText
			// flag has no effect.
			return Text;
		}
	}
}
