/*
 * Turns each provider's optional key/value pair into a "[CustomHeader] key: value" line and
 * appends it to a header list that the caller owns and passes in.
 */
using System.Collections.Generic;

using LanroNix.Utilities;

public class HockeyAppHeaderCustomErrorLogDataWriter : ICustomErrorLogDataWriter
{
	private readonly IList<string> HeaderList;
	
	public HockeyAppHeaderCustomErrorLogDataWriter(IList<string> headerList)
	{
		HeaderList = headerList;
	}
	
	public void WriteCustomErrorLogData(ICustomErrorLogDataAggregator customErrorLogDataAggregator)
	{
		foreach(ICustomErrorLogDataProvider customErrorLogDataProvider in customErrorLogDataAggregator.GetCustomErrorLogData())
		{
			KeyValuePair<string, string>? customErrorLogData = customErrorLogDataProvider.GetCustomErrorLogData();
			// Providers that return no pair are skipped and add no header.
			if(!customErrorLogData.HasValue)
			{
				continue;
			}
			
			// For example, key "build" and value "42" give "[CustomHeader] build: 42".
			string header = string.Format("[CustomHeader] {0}: {1}", customErrorLogData.Value.Key, customErrorLogData.Value.Value);
			
			HeaderList.Add(header);
		}
	}
}
