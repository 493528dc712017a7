/*
 * Keeps error-log data providers in the order they are added and returns that list for writers to
 * enumerate.
 */
using System.Collections.Generic;

using LanroNix.Utilities;

public class CustomErrorLogDataAggregator : ICustomErrorLogDataAggregator
{
	private readonly List<ICustomErrorLogDataProvider> CustomErrorLogDataProvidersField = new List<ICustomErrorLogDataProvider>();

	
	public void AddCustomErrorLogDataProvider(ICustomErrorLogDataProvider customErrorLogDataProvider)
	{
		CustomErrorLogDataProvidersField.Add(customErrorLogDataProvider);
	}
	
	public IEnumerable<ICustomErrorLogDataProvider> GetCustomErrorLogData()
	{
		// Returns the backing list itself rather than a copy, so providers added later show up in
		// later enumerations.
		return CustomErrorLogDataProvidersField;
	}
}
