/*
 * Each test subclasses the installer so it can call the protected OnAfterInstall and Uninstall
 * directly, and xUnit builds a fresh instance per test, so each one gets its own temporary folder
 * for the event log and per-user data.
 */
using System;
using System.Collections;
using System.Configuration.Install;
using System.Diagnostics;
using System.IO;
using System.Linq;
using EngineInstaller;
using Xunit;

public class SLInstallerTests : SLInstaller
{
    private readonly string temp = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
    private readonly string installed;

    public SLInstallerTests()
    {
        Directory.CreateDirectory(temp);
        // The XAP holds the unique folder path, so reading it back proves this run copied it.
        File.WriteAllText(Path.Combine(temp, "ExamsEngine.xap"), temp);
        installed = Path.Combine(temp, Uri.EscapeDataString(originUri), "ExamsEngine.xap");
        Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", "local:" + temp);
        // On Mono, LocalApplicationData follows XDG_DATA_HOME, so the launcher's origin folder
        // lands under temp.
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", temp);
        Context = new InstallContext();
        Context.Parameters["INSTALLDIR"] = temp + "//";
    }

    [Fact]
    public void InstallWithoutInstallDirLogsError()
    {
        Context.Parameters.Remove("INSTALLDIR");
        OnAfterInstall(new Hashtable());

        // Single requires exactly one entry in the new log.
        var entry = new EventLog("Application").Entries.Cast<EventLogEntry>().Single();
        Assert.Equal("ExamsEngine", entry.Source);
        Assert.Equal(EventLogEntryType.Error, entry.EntryType);
    }

    [Fact]
    public void InstallCopiesXap()
    {
        OnAfterInstall(new Hashtable());

        Assert.Equal(temp, File.ReadAllText(installed));
        Assert.True(EventLog.SourceExists("ExamsEngine"));
    }

    [Fact]
    public void UninstallRemovesXap()
    {
        OnAfterInstall(new Hashtable());
        Uninstall(new Hashtable());

        Assert.False(File.Exists(installed));
    }
}
