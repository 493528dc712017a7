/*
 * Copies from one path to another through the given file system abstraction.
 */
using System;

namespace BravoNor.Utilities
{
	public interface DirectoryCopier
	{
		void Copy(String fromPath, String toPath, FileSystem fileSystem);
	}
}
