// Stand-in for Microsoft Silverlight's sllauncher.exe: keeps an installed XAP in this user's folder for its origin.
using System;
using System.IO;
using System.Linq;

class SLLauncher
{
    static void Main(string[] args)
    {
        var origin = args.First(a => a.StartsWith("/origin:")).Substring(8);
        var folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), Uri.EscapeDataString(origin));
        if (args.Contains("/uninstall"))
        {
            Directory.Delete(folder, true);
            Console.WriteLine(string.Format("Uninstalled {0}", origin));
            return;
        }
        // Shortcut switches are ignored, while sllauncher.exe creates desktop or start-menu
        // shortcuts.
        var xap = args[0].Substring(9);
        Directory.CreateDirectory(folder);
        File.Copy(xap, Path.Combine(folder, Path.GetFileName(xap)), args.Contains("/overwrite"));
        Console.WriteLine(string.Format("Installed {0} into {1}", xap, folder));
    }
}
