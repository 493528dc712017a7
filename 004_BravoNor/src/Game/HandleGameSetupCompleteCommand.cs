/*
 * Its only work on execution is dispatching GameSetupCompleteSignal with no payload.
 */
using BravoNor.Application;
using UnityEngine;
namespace BravoNor.Game
{
	public class HandleGameSetupCompleteCommand : TimedCommand
	{
		[Inject]
		public GameSetupCompleteSignal SetupCompleteSignal { private get; set; }
		
		protected override void OnExecute() 
		{
			SetupCompleteSignal.Dispatch();
		}
	}
}
