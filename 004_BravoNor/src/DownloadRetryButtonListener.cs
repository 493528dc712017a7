using System;
using UnityEngine;

/// <summary>
/// Raises ButtonClicked with null event args when Unity reports a mouse click.
/// </summary>
public class DownloadRetryButtonListener : MonoBehaviour
{
	public event EventHandler ButtonClicked = (a, b) => {};

	public void OnMouseDown()
	{
		ButtonClicked(this, null);
	}
}
