// Stand-in for System.Configuration.Install.Installer: Mono's Install and Uninstall do nothing
// and never reach the child Installers.
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace System.Configuration.Install
{
    public class Installer : Component
    {
        public List<Installer> Installers { get; } = new List<Installer>();

        /// <summary>
        /// No null check on stateSaver, unlike the .NET Framework class.
        /// </summary>
        public virtual void Install(IDictionary stateSaver)
        {
            Installers.ForEach(installer => installer.Install(stateSaver));
        }

        public virtual void Uninstall(IDictionary savedState)
        {
            Installers.ForEach(installer => installer.Uninstall(savedState));
        }
    }
}
