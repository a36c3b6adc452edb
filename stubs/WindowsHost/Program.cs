// Stand-in for the Windows host's performance counters: Mono has no "Memory" category, so
// JustSyncArmA's start-up memory check (SyncManager.Initialize.cs, "Memory" / "Available MBytes", < 3072 MB -> exit)
// would read 0. This launcher creates that category with an "Available MBytes" counter in its
// own process, sets it to MemAvailable from /proc/meminfo (in MB, refreshed every 5 s), and then
// runs JustSyncArmA.exe from its own folder in a new AppDomain with the same arguments, so that
// Environment.GetCommandLineArgs()[1] is still the user's first argument (a jsa: link).
// Usage: MONO_IOMAP=all mono WindowsHost.exe [arguments for JustSyncArmA.exe]
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace WindowsHost
{
    internal static class Program
    {
        private const string Category = "Memory";
        private const string Counter = "Available MBytes";
        private const string ProgramFile = "JustSyncArmA.exe";

        private static PerformanceCounter availableMBytes;
        private static Timer refresh;

        [STAThread]
        private static int Main(string[] args)
        {
            if (!PerformanceCounterCategory.Exists(Category))
            {
                var counters = new CounterCreationDataCollection
                {
                    new CounterCreationData(Counter, "Available physical memory in MB (MemAvailable of /proc/meminfo).",
                        PerformanceCounterType.NumberOfItems64)
                };
                PerformanceCounterCategory.Create(Category, "Memory counters of the host (stand-in).",
                    PerformanceCounterCategoryType.SingleInstance, counters);
            }
            availableMBytes = new PerformanceCounter(Category, Counter, false);
            availableMBytes.RawValue = AvailableMBytes();
            refresh = new Timer(_ => availableMBytes.RawValue = AvailableMBytes(), null, 5000, 5000);

            string baseDirectory = AppDomain.CurrentDomain.BaseDirectory;
            string program = Path.Combine(baseDirectory, ProgramFile);
            var setup = new AppDomainSetup
            {
                ApplicationBase = baseDirectory,
                ConfigurationFile = program + ".config",
            };
            AppDomain domain = AppDomain.CreateDomain("JustSyncArmA", null, setup);
            return domain.ExecuteAssembly(program, args);
        }

        // MemAvailable of /proc/meminfo ("MemAvailable:   12345678 kB") in MB.
        private static long AvailableMBytes()
        {
            foreach (string line in File.ReadAllLines("/proc/meminfo"))
            {
                if (line.StartsWith("MemAvailable:", StringComparison.Ordinal))
                {
                    string[] parts = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    return long.Parse(parts[1]) / 1024;
                }
            }
            return 0;
        }
    }
}
