/*
 * Builds a list of debug entry nodes, each paired with a string name.
 */
using System;
using System.Collections.Generic;

namespace BravoNor.Utilities
{
	
	public interface DebugEntrySetBuilder
	{
		List<KeyValuePair<String, DebugEntryNode>> BuildSet();
	}
}
