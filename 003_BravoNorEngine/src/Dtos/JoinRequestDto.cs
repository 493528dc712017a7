/*
 * Join request carrying a player's selection data, with a readable ToString.
 */
namespace BravoNor.Engine.Dtos
{
	public class JoinRequestDto
	{
		public PlayerSelectionData SelectionData { get;set;}
		
		public override string ToString()
		{
			return "JoinRequestDtos:"+SelectionData;
		}
	}
}
