// Stand-in for System.Diagnostics.PerformanceCounterInstaller: Mono's Install throws NotImplementedException.
// It hands on to Mono's PerformanceCounterCategory, whose categories live in the process that created them.
using System.Collections;
using System.Configuration.Install;

namespace System.Diagnostics
{
    public class PerformanceCounterInstaller : Installer
    {
        public string CategoryName { get; set; }

        public PerformanceCounterCategoryType CategoryType { get; set; }

        public CounterCreationDataCollection Counters { get; } = new CounterCreationDataCollection();

        public override void Install(IDictionary stateSaver)
        {
            Console.WriteLine("Creating performance counter category " + CategoryName);
            Uninstall(stateSaver);
            // Help text is always empty here; the real class passes CategoryHelp.
            PerformanceCounterCategory.Create(CategoryName, string.Empty, CategoryType, Counters);
        }

        public override void Uninstall(IDictionary savedState)
        {
            if (PerformanceCounterCategory.Exists(CategoryName))
                PerformanceCounterCategory.Delete(CategoryName);
        }
    }
}
