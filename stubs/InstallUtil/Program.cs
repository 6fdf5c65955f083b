// Stand-in for the .NET Framework's InstallUtil.exe: Mono's installutil.exe runs Install even for /u
// and its AssemblyInstaller finds no installers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration.Install;
using System.Linq;
using System.Reflection;

namespace InstallUtil
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            bool uninstall = args.Length == 2 && args[0] == "/u";
            if (args.Length != (uninstall ? 2 : 1))
            {
                Console.Error.WriteLine("usage: InstallUtil [/u] <assembly>");
                return 1;
            }
            var installers = new List<Installer>();
            try
            {
                installers.AddRange(Assembly.LoadFrom(args[args.Length - 1]).GetExportedTypes()
                    .Where(t => typeof(Installer).IsAssignableFrom(t) && t.GetCustomAttribute<RunInstallerAttribute>()?.RunInstaller == true)
                    .Select(t => (Installer)Activator.CreateInstance(t)));
                foreach (var installer in installers)
                {
                    if (uninstall)
                        installer.Uninstall(new Hashtable());
                    else
                        installer.Install(new Hashtable());
                }
                return 0;
            }
            catch (Exception e)
            {
                // A failed install calls Uninstall on every installer created, even those not yet
                // run, where InstallUtil.exe calls Rollback instead.
                if (!uninstall)
                    installers.ForEach(installer => installer.Uninstall(new Hashtable()));
                Console.Error.WriteLine(e.Message);
                return 1;
            }
        }
    }
}
