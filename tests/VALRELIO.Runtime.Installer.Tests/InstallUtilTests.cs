using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

namespace VALRELIO.Runtime.Installer.Tests
{
    public class InstallUtilTests
    {
        /// <summary>
        /// Main installs every exported Installer marked RunInstaller(true) in this assembly, so
        /// each test creates both the queues and the counter categories.
        /// </summary>
        private static readonly string InstallerAssembly = typeof(MsmqInstaller).Assembly.Location;

        [Fact]
        public void InstallCreatesTheFourQueuesAndUninstallRemovesThem()
        {
            string[] queues = { "valrelioInnternalMessageQueue", "valrelioInnternalMessageQueue_reply", "valrelioDataExchangeMessageQueue", "valrelioDataExchangeMessageQueue_reply" };
            // The queue path .\Private$\name becomes msmq/./Private$/name once the backslashes
            // turn into folders, the same file as the path built here without the dot.
            string[] files = queues.Select(queue => Path.Combine(Path.GetTempPath(), "msmq", "Private$", queue)).ToArray();

            Assert.Equal(0, InstallUtil.Program.Main(new[] { InstallerAssembly }));
            for (int i = 0; i < queues.Length; i++)
            {
                Assert.Equal(new[]
                {
                    @"Path=.\Private$\" + queues[i], "BasePriority=0", "MaximumJournalSize=4294967295", "MaximumQueueSize=4294967295",
                    "Permission=everyone:WriteMessage", "Permission=anonymous logon:WriteMessage",
                    "Permission=network service:FullControl", "Permission=system:FullControl"
                }, File.ReadAllLines(files[i]));
            }

            Assert.Equal(0, InstallUtil.Program.Main(new[] { "/u", InstallerAssembly }));
            // With File.Exists as the predicate, this passes only if none of the four files
            // remains.
            Assert.DoesNotContain(files, File.Exists);
        }

        [Fact]
        public void InstallCreatesTheTwoCounterCategoriesAndUninstallRemovesThem()
        {
            string prefix = "VALRELIO Platform " + typeof(PerfsInstaller).Assembly.GetName().Version + " ";
            string invoke = prefix + "Method Invoke", gsql = prefix + "GSql";

            Assert.Equal(0, InstallUtil.Program.Main(new[] { InstallerAssembly }));
            // The counter name is passed as the failure message, so a failure shows which counter
            // is missing.
            Assert.All(new[] { "Calls", "Calls Per Second", "Calls Outstanding", "Calls Failed", "Call Failed Per Second", "Call Duration", "Call Duration Base" },
                counter => Assert.True(PerformanceCounterCategory.CounterExists(counter, invoke), counter));
            Assert.All(new[] { "GSql Execs", "Execs Per Second", "Execs Outstanding", "Execs Failed", "Exec Duration", "Exec Duration Base" },
                counter => Assert.True(PerformanceCounterCategory.CounterExists(counter, gsql), counter));

            Assert.Equal(0, InstallUtil.Program.Main(new[] { "/u", InstallerAssembly }));
            Assert.False(PerformanceCounterCategory.Exists(invoke));
            Assert.False(PerformanceCounterCategory.Exists(gsql));
        }
    }
}
