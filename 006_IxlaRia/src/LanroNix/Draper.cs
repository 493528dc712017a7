/*
 * Builds the shared static DraperBase from a Draper component in the scene, handing it that
 * object's IHttp component and registering each IAdProvider on it or its children.
 */
using UnityEngine;
using LanroNix.DraperClient;

namespace LanroNix
{
	public class Draper : MonoBehaviour
	{
		public string UrlScheme;
		public string Server;
		public string Product;
		public string Platform;
		public string Language;
		public static DraperBase Base 	{ get; protected set; }
		private void Start()
		{
			// Only the first Start configures Base; later Draper instances keep the existing one.
			if (Base == null)
			{
				Configure(UrlScheme, Server, Product, Platform, Language);
			}
		}

		public static void Configure(string urlScheme, string server, string product, string platform, string language)
		{
			Draper draper = FindObjectOfType(typeof(Draper)) as Draper;
			// Without a Draper in the scene, Base is left as it was.
			if (draper == null)
			{
				Debug.LogError("Unable to configure Draper Client without prefab in scene");
				return;
			}
			Base = new DraperBase (urlScheme, server, product, platform, language, draper.GetComponent(typeof(BravoNor.Multiplayer.Networking.IHttp)) as BravoNor.Multiplayer.Networking.IHttp, new LanroNix.Utilities.Timer (), "not used");
			foreach(LanroNix.DraperClient.IAdProvider provider in draper.GetComponentsInChildren(typeof(IAdProvider)))
			{
				Base.AddProvider(provider);
			}
		}
	}
}
