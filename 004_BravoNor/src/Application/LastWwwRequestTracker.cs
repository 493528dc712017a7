/*
 * Holds one settable request URL string, with no checks.
 */
using BravoNor.ContentDelivery;
using BravoNor.Engine;
using UnityEngine;

namespace BravoNor.Application
{
	public class LastWwwRequestTracker : ILastWwwRequestTracker
	{
		public string LastWwwRequestUrl { get; set; }
	}
}
