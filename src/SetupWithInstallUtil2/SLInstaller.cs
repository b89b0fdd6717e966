/*
 * Registers an application with the Silverlight launcher during setup. After installation it makes
 * sure an event source exists, then runs the launcher with an install command for the XAP in the
 * install folder; any failure is written to the event log. On uninstall it runs the launcher with
 * an uninstall command for the same origin, then continues with the base uninstall.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.Diagnostics;

namespace EngineInstaller
{
    [RunInstaller(true)]
    public class SLInstaller : Installer
    {
        /// <summary>
        /// Assigned in OnAfterInstall before Install runs, so Install's error handler has somewhere
        /// to write.
        /// </summary>
        public EventLog log;
        public const string originUri = "http://apps.example/Engine/ClientBin/ExamsEngine.xap";

        protected override void OnAfterInstall(IDictionary savedState)
        {
            // The source has to exist before WriteEntry can use it, so it is registered under the
            // Application log on first install.
            if (!EventLog.SourceExists("ExamsEngine"))
                EventLog.CreateEventSource("ExamsEngine", "Application");

            log = new EventLog
            {
                Source = "ExamsEngine"
            };

            // Runs only after the log is assigned.
            this.Install();
            base.OnAfterInstall(savedState);
        }

        private string Launcher
        {
            get
            {
                return string.Format("{0}\\Microsoft Silverlight\\sllauncher.exe", Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles));
            }
        }

        private string XAP
        {
            get
            {
                var installDir = Context.Parameters["INSTALLDIR"];
                // Drops the last character of INSTALLDIR and appends the file name, so
                // "C:\Engine\\" becomes "C:\Engine\ExamsEngine.xap"; an empty INSTALLDIR throws
                // here.
                return string.Format("{0}{1}", installDir.Substring(0, installDir.Length-1), @"ExamsEngine.xap");
            }
        }

        public override void Uninstall(System.Collections.IDictionary savedState)
        {
            var args = string.Format("/uninstall /origin:\"{0}\" /shortcut:\"desktop+startmenu\"", originUri);
            var info = new ProcessStartInfo
            {
                CreateNoWindow = true, 
                UseShellExecute = false, 
                RedirectStandardOutput = true, 
                FileName = Launcher, 
                Arguments = args
            };

            using (var process = Process.Start(info))
            {
                // Reads until the launcher closes its output stream, so base.Uninstall runs only
                // after that.
                process.StandardOutput.ReadToEnd();
            }

            base.Uninstall(savedState);
        }

        private void Install()
        {
            try
            {
                // Failures from building the path or starting the launcher are only logged, so the
                // installation itself does not fail.
                var args = string.Format(@"/install:""{0}"" /origin:""{1}"" /shortcut:""desktop+startmenu"" /overwrite", XAP, originUri);
                this.StartProcess(args);
            }
            catch (Exception e)
            {
                log.WriteEntry(e.Message, EventLogEntryType.Error);
            }
        }

        private void Uninstall()
        {
            try
            {
                var args = string.Format(@"/uninstall /origin:""{0}""", originUri);
                this.StartProcess(args);
            }
            catch (Exception e)
            {
                log.WriteEntry(e.Message, EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// Runs the launcher hidden and waits by draining its redirected output.
        /// </summary>
        private void StartProcess(string args)
        {
            var info = new ProcessStartInfo
            {
                CreateNoWindow = true, 
                UseShellExecute = false, 
                RedirectStandardOutput = true, 
                FileName = Launcher, 
                Arguments = args
            };

            using (var process = Process.Start(info))
            {
                process.StandardOutput.ReadToEnd();
            }
        }
    }
}
