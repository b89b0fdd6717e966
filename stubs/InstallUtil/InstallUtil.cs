// Stand-in for InstallUtil.exe: Mono's rejects /NAME=value, never uninstalls and raises no OnAfterInstall.
using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.Linq;
using System.Reflection;

class InstallUtil
{
    static void Main(string[] args)
    {
        var uninstall = args.Contains("/u");
        foreach (var type in Assembly.LoadFrom(args.Last()).GetTypes().Where(t => t.GetCustomAttributes(typeof(RunInstallerAttribute), false).Contains(RunInstallerAttribute.Yes)))
        {
            var installer = (Installer)Activator.CreateInstance(type);
            installer.Context = new InstallContext();
            foreach (var arg in args.Where(a => a.Contains("=")))
                installer.Context.Parameters[arg.Substring(1, arg.IndexOf('=') - 1)] = arg.Substring(arg.IndexOf('=') + 1);
            if (uninstall)
                installer.Uninstall(new Hashtable());
            else
                typeof(Installer).GetMethod("OnAfterInstall", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(installer, new object[] { new Hashtable() });
            Console.WriteLine(string.Format("{0} {1}", uninstall ? "Uninstalled" : "Installed", type.FullName));
        }
    }
}
