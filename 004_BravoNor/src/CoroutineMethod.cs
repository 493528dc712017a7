/*
 * Wraps an enumerator and raises Complete once stepping it returns false.
 */
using System;
using System.Collections;

public class CoroutineMethod
{
	/// <summary>
	/// Starts with an empty handler, so raising the event needs no null check.
	/// </summary>
	public event EventHandler Complete = delegate { };

	private readonly IEnumerator Coroutine;

	public CoroutineMethod(IEnumerator coroutine)
	{
		Coroutine = coroutine;
	}

	public object Current { get { return Coroutine.Current; } }

	public bool MoveNext()
	{
		var result = Coroutine.MoveNext();
		if (!result)
		{
			// Raised on every call that returns false, not only the first one.
			Complete(this, null);
		}

		return result;
	}
}
