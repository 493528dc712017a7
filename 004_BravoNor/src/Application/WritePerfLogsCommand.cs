/*
 * Defines a signal and a command that, when perf tracking is enabled, writes the tracker's cost
 * summary to Logs/PerfCosts.txt under FilePaths.PersistentDataPath. The command creates the folder
 * and clears any read-only flag before overwriting the file.
 */
using BravoNor.Engine;
using BravoNor.Utilities;

namespace BravoNor.Application
{
	public class WritePerfLogsSignal : strange.extensions.signal.impl.Signal
	{
	}

	public class WritePerfLogsCommand : HeroesCommand
	{	
		[Inject]
		public HeroesPerfLogger HeroesPerfLogger { private get; set; }

		[Inject]
		public BravoNor.Engine.Performance.PerfTracker PerfTracker { private get; set; }

		[Inject]
		public FileSystem FileSystem { private get; set; }

		[Inject]
		public FilePaths FilePaths { private get; set; }

		public override void Execute()
		{
			if (!DefineReader.GetInstance().IsPerfTrackingEnabled())
				return;
			
			// The cast requires the injected PerfTracker to be a HeroesPerfTracker; any other type
			// throws InvalidCastException.
			var costSummaryLog = HeroesPerfLogger.GetCostSummaryLog((HeroesPerfTracker)PerfTracker);
			string outputPath = FilePaths.PersistentDataPath + "/Logs/PerfCosts.txt";
			string outputDir = FileSystem.GetDirectoryForFile(outputPath);
			FileSystem.CreateDirectory(outputDir);
			// The read-only flag is cleared first so that an existing file can be overwritten.
			if (FileSystem.FileExists(outputPath))
				FileSystem.SetIsReadOnly(outputPath, false);
			FileSystem.WriteAllTextToFile(outputPath, costSummaryLog.ToString());
		}
	}
}
