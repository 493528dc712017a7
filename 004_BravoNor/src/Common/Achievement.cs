namespace BravoNor.Common
{
	/// <summary>
	/// The platform achievements; AchievementManager maps each to its platform id.
	/// </summary>
	public enum Achievement
	{
		OutOfTheShadows,
		SuperCoiffure,
		BackToTheGrave,
		MasterMulcher,
		VegetationDomination,
		FiendishFeat,
		MeVsYou,
		Winning,
		SoMuchDamage,
		BarrelingAlong
	}
}
