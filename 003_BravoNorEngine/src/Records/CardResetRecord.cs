/*
 * Carries a card id in keyed data plus an EntityState object; returning to the pool runs the base
 * cleanup first and then resets that state.
 */
namespace BravoNor.Engine.Records
{
	public class CardResetRecord : DataBagRecord
	{
		public readonly EntityState CardState = new EntityState();

		public CardResetRecord()
		{
			RecordType = RecordType.CardReset;
		}

		public int CardId
		{
			get => GetInt( RecordKey.CardId );
			set => SetValue( RecordKey.CardId, value );
		}

		public override void HandleReturnToPool( InstanceManager instanceManager )
		{
			base.HandleReturnToPool( instanceManager );

			CardState.Reset();
		}
	}
}
