/*
 * Uses Android Java interop to get the current Unity player activity and call moveTaskToBack(true)
 * on it, which sends the app to the background.
 */
using BravoNor.Application;
using UnityEngine;

namespace BravoNor.Common
{
	public class MinimizeAndroidAppCommand : HeroesCommand
	{
		public override void Execute()
		{
			AndroidJavaClass ajc = new AndroidJavaClass( "com.unity3d.player.UnityPlayer" );
			AndroidJavaObject ajo = ajc.GetStatic<AndroidJavaObject>( "currentActivity" );
			ajo.Call<bool>( "moveTaskToBack", true );
		}
	}
}
