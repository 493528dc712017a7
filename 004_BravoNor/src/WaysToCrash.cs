using UnityEngine;

/// <summary>
/// Debug hook that deliberately crashes the app on demand.
/// </summary>
public class WaysToCrash : MonoBehaviour
{
	private int Zero;

	public void DivideByZero()
	{
		Debug.LogWarning("DivideByZero called");
		int result = 42/Zero;
		// Runs only if the division does not throw, which it should.
		Zero = result * 0; // use the value so the compiler does not remove it.
		Debug.LogWarning("DivideByZero should never get here");
	}
}
