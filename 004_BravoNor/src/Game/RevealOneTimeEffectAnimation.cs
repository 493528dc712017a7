/*
 * Abstract base for reveal effect animations that holds card, hand and target ids alongside their
 * views.
 */
namespace BravoNor.Game{

	public abstract class RevealOneTimeEffectAnimation : EffectAnimation
	{
		public int CardId;
		public int HandId;
		public int TargetId;
		
		protected CardView Card ;
		protected HandView Hand ;
		protected ViewObject Target ;
	}
}
