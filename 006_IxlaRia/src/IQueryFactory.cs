using Carrot;

/// <summary>
/// A factory interface for creating queries out of strings.
/// </summary>
public abstract class IQueryFactory
{
	/// <summary>
	/// Creates a query.
	/// </summary>
	/// <returns>The query.</returns>
	/// <param name="query">Query description.</param>
	public abstract IDataQuery CreateQuery(string query);
}
