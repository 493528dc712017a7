/*
 * Extra error-log data passes through three roles. Each provider may give one key-value pair or
 * none, an aggregator collects the providers, and a writer takes that aggregator to write out
 * their data. IHockeyAppBehavior is given the aggregator.
 */
using System.Collections.Generic;

public interface ICustomErrorLogDataAggregator
{
    IEnumerable<ICustomErrorLogDataProvider> GetCustomErrorLogData();

    void AddCustomErrorLogDataProvider(ICustomErrorLogDataProvider customErrorLogDataProvider);
}

public interface ICustomErrorLogDataProvider
{
    KeyValuePair<string, string>? GetCustomErrorLogData();
}

public interface ICustomErrorLogDataWriter
{
    void WriteCustomErrorLogData(ICustomErrorLogDataAggregator customErrorLogDataAggregator);
}

public interface IHockeyAppBehavior
{
    void SetCustomErrorLogDataAggregator(ICustomErrorLogDataAggregator aggregator);
}
