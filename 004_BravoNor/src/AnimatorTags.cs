/*
 * Wraps two animator tag names, WaitForInput and Complete, as AnimationParameter objects.
 */
using UnityEngine;

public class AnimatorTags
{
	public static AnimationParameter WaitForInput = new AnimationParameter
	{
		Name = "WaitForInput"
	};

	public static AnimationParameter Complete = new AnimationParameter
	{
		Name = "Complete"
	};
}
