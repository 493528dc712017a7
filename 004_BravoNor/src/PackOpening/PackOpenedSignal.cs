/*
 * A signal carrying an opened pack, plus the command that reports it as game-currency events. The
 * command first sends one event with amount -1 and the pack type id for the pack itself. It then
 * sends one event with amount +1 per content item. Each item event is typed hero or card and
 * carries the item's current count in the local inventory.
 */
using BravoNor.Application;
using BravoNor.Engine.Data;
using BravoNor.CopernicusEvents;
using BravoNor.Inventory;
using strange.extensions.signal.impl;

namespace BravoNor.PackOpening {
    public class PackOpenedSignal : Signal<UnopenedBoosterPack> {}

	public class PackOpenedMetricsCommand : HeroesCommand
	{
		[Inject]
		public UnopenedBoosterPack PackThatWasOpened { private get; set; }

		[Inject]
		public PlayerInventoryHolder PlayerInventoryHolder { private get; set; }

		[Inject]
		public SendCopernicusGameCurrencyEventSignal SendCopernicusGameCurrencyEventSignal { private get; set; }

		public override void Execute()
		{
			DispatchPackOpened(PackThatWasOpened);
			DispatchContentsOfPackReceived(PackThatWasOpened);
		}

		private void DispatchPackOpened(UnopenedBoosterPack packThatWasOpened)
		{
			CopernicusGameCurrencyEvent copernicusGameCurrencyEvent = new CopernicusGameCurrencyEvent()
			{
				Amount = -1,
				Source = CopernicusGameCurrencySource.OpenedPack,
				SubType = packThatWasOpened.PackTypeId,
				Type = CopernicusGameCurrencyType.Pack
			};

			SendCopernicusGameCurrencyEventSignal.Dispatch(copernicusGameCurrencyEvent);
		}

		private void DispatchContentsOfPackReceived(UnopenedBoosterPack packThatWasOpened)
		{
			// A pack with no contents sends only the -1 pack event.
			foreach (BoosterPackContents item in packThatWasOpened.Contents)
			{
				SendGameCurrencyEventForItemReceived(item);
			}
		}

		private void SendGameCurrencyEventForItemReceived(BoosterPackContents item)
		{
			CopernicusGameCurrencyEvent copernicusGameCurrencyEvent = new CopernicusGameCurrencyEvent()
			{
				Amount = 1,
				Source = CopernicusGameCurrencySource.OpenedPack,
				SubType = item.Id,
				Type = item.IsHero ? CopernicusGameCurrencyType.Hero : CopernicusGameCurrencyType.Card,
				CurrentBalanceAfterEvent = CurrentBalance(item)
			};

			SendCopernicusGameCurrencyEventSignal.Dispatch(copernicusGameCurrencyEvent);
		}

		private int CurrentBalance(BoosterPackContents item)
		{
			// The inventory is fetched on every call. Heroes are counted by string id, and cards
			// by the id parsed to int, which throws FormatException for a non-numeric id.
			return item.IsHero ?
				PlayerInventoryUtility.GetHeroInventoryCount(item.Id, PlayerInventoryHolder.GetLocalPlayerInventory().Heroes) :
				PlayerInventoryUtility.GetCardInventoryCount(int.Parse(item.Id), PlayerInventoryHolder.GetLocalPlayerInventory().Cards);
		}
	}
}
