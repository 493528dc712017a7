/// <summary>
/// Preparation modes with fixed codes: load, unload, or load and decode.
/// </summary>
public enum PreparationType
{
	Preparation_Load			= 0,
	Preparation_Unload			= 1,
	Preparation_LoadAndDecode	= 2
}
