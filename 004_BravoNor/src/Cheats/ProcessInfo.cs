/*
 * Plain holder for a process id with its current and previous CPU usage. The previous value starts
 * at 0 and changes only when a caller sets it.
 */
namespace BravoNor.Cheats
{
    public class ProcessInfo
    {
        public ProcessInfo(int id, double cpuUsage)
        {
            ProcessId = id;
            CpuUsage = cpuUsage;
            OldCpuUsage = 0;
        }

        public double CpuUsage { get; set; }

        public double OldCpuUsage { get; set; }

        public int ProcessId { get; set; }
    }
}
