/*
 * Defines a database that is itself a keyed element and can be searched by query name or by one or
 * two keys. IDataQuery runs one query against a CarrotDatabase.
 */
using System.Collections.Generic;

public interface ICarrotDatabase : ICarrotDatabaseElement
{
    List<ICarrotDatabaseElement> Query(string queryName);

    List<ICarrotDatabaseElement> Find(string key);

    List<ICarrotDatabaseElement> Find(string key, string secondaryKey);
}

public interface ICarrotDatabaseElement
{
    string Key { get; }
}

public interface IDataQuery
{
    List<ICarrotDatabaseElement> ProcessQuery(CarrotDatabase database);
}
