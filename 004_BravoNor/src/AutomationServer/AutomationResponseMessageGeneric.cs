/*
 * Generic reply body: the request type's enum name, a result such as "Pass" or "Fail", and a
 * message that defaults to empty.
 */
using BravoNor.Core.Serialization;

namespace BravoNor.AutomationServer
{
	public class AutomationResponseMessageGeneric
	{
		public string ResquestType;
		public string Result;
		public string ResultMessage = string.Empty;

		public AutomationResponseMessageGeneric(AutomationRequestType automationRequestType)
		{
			ResquestType = automationRequestType.ToString();
		}
	}
}
