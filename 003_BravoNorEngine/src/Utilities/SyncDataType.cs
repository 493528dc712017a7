/*
 * Kinds of data that ISyncCoordinator takes sync level requests for, numbered from 0.
 */
namespace BravoNor.Engine.Utilities
{
	public enum SyncDataType
	{
		PlayerInventory,
		User,
		Quests,
		PvP,
		Decks,
		PurchaseHistory
	}
}
