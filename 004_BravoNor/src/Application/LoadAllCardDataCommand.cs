/*
 * Reads the card list text from "DataAssets/Cards/cards" through the string loader and passes all
 * of it to the card loader and mapper in one call.
 */
using BravoNor.Application;
using BravoNor.Core.Utilities;
using BravoNor.Game;

namespace BravoNor.Application
{
	public class LoadAllCardDataCommand : TimedCommand
	{
		public const string CARD_LIST_PATH = "DataAssets/Cards/cards";

		[Inject] 
		public CardDataLoaderAndMapper CardDataLoaderAndMapper { private get; set; }
		
		[Inject]
		public StringLoader StringLoader { private get; set; }

		protected override void OnExecute()
		{
			string data = StringLoader.Load(CARD_LIST_PATH);

			CardDataLoaderAndMapper.LoadAndMapAllCards(data);
		}
	}
}
