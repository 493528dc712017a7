/*
 * Scene singleton wrapping a CarrotLog named Presence Log, attached in Start and detached on
 * destroy. The static Log forwards only when an instance exists, and Add records only in debug
 * builds.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using Carrot;

namespace IxlaRia
{
	[AddComponentMenu("IxlaRia/Presence Log Wrapper")]
	public class PresenceLog : SingletonMonoBehaviour<PresenceLog>
	{
		public CarrotLog log = new CarrotLog();
		
		public void Start ()
		{
			log.Name = "Presence Log";
			log.Attach();
		} 
		
		protected override void OnDestroy()
		{
			log.Detach();
		}
		
		public void Add (string text)
		{
			if (Debug.isDebugBuild)
			{
				log.Add(text, CarrotLogVerbosity.Info);
			}
		}

		public static void Log (string message)
		{
			if (PresenceLog.Exists)
			{
				PresenceLog.Instance.Add(message);
			}
		}
	}
}
