// Stand-in for Microsoft Silverlight's sllauncher.exe: keeps an installed XAP in this user's folder for its origin.
using System;
using System.IO;
using System.Linq;

class SLLauncher
{
    static void Main(string[] args)
    {
        Func<string, string> option = name => args.Where(a => a.StartsWith(name)).Select(a => a.Substring(name.Length)).FirstOrDefault();
        var origin = option("/origin:");
        var folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), Uri.EscapeDataString(origin));
        if (args.Contains("/uninstall"))
        {
            Directory.Delete(folder, true);
            Console.WriteLine(string.Format("Uninstalled {0}", origin));
            return;
        }
        var xap = option("/install:");
        Directory.CreateDirectory(folder);
        File.Copy(xap, Path.Combine(folder, Path.GetFileName(xap)), args.Contains("/overwrite"));
        Console.WriteLine(string.Format("Installed {0} into {1}", xap, folder));
    }
}
