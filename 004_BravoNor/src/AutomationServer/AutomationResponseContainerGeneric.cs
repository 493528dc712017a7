/*
 * Wraps a generic response message in a ResponseMessage member, the outer shape that handlers turn
 * into a JSON dictionary.
 */
using BravoNor.Core.Serialization;
using UnityEngine;

namespace BravoNor.AutomationServer
{
	public class AutomationResponseContainerGeneric
	{
		public AutomationResponseMessageGeneric ResponseMessage;

		public AutomationResponseContainerGeneric(AutomationResponseMessageGeneric responseMessage)
		{
			ResponseMessage = responseMessage;
		}
	}
}
