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
    public SLInstallerTests()
    {
        var temp = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", "local:" + temp);
        Context = new InstallContext();
    }

    [Fact]
    public void InstallWithoutInstallDirLogsError()
    {
        OnAfterInstall(new Hashtable());

        var entry = new EventLog("Application").Entries.Cast<EventLogEntry>().Single();
        Assert.Equal("ExamsEngine", entry.Source);
        Assert.Equal(EventLogEntryType.Error, entry.EntryType);
    }
}
