/*
 * Runs xUnit tests of ProcessorCallApplicationHelper on a Unix-like system, with a fresh temporary
 * folder per test that Dispose deletes. The tests count EventProcessorEnded raises in _iEnded and
 * check three cases: a script runs with its parameters and ends once, a second start is refused
 * while a same-named process runs, and a missing file returns false.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using NorlaZo;
using Xunit;

public class ProcessorCallApplicationHelperTests : IDisposable
{
    int _iEnded;
    readonly string _strFolder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;

    ProcessorCallApplicationHelper NewHelper()
    {
        ProcessorCallApplicationHelper helper = new ProcessorCallApplicationHelper();
        // The count is raised atomically because the handler may run on another thread.
        helper.EventProcessorEnded += (sender, e) => Interlocked.Increment(ref _iEnded);
        return helper;
    }

    public void Dispose()
    {
        Directory.Delete(_strFolder, true);
    }

    static void WaitFor(Func<bool> condition)
    {
        // Polls up to 100 times at 50 ms, about 5 seconds, then returns even if the condition is
        // still false, leaving the next assert to fail.
        for (int i = 0; i < 100 && !condition(); i++)
            Thread.Sleep(50);
    }

    [Fact]
    public void StartsProgramInItsFolderWithParametersAndReportsItsEnd()
    {
        string strScript = Path.Combine(_strFolder, "job.sh");
        File.WriteAllText(strScript, "#!/bin/sh\necho \"$PWD|$*\" > out.txt\n");
        Process.Start("chmod", "+x " + strScript).WaitForExit();

        Assert.True(NewHelper().ProcessorCallApplication(strScript, "a b", true));

        // The script writes "$PWD|args", so this shows it ran in its own folder and received "a
        // b".
        Assert.Equal(_strFolder + "|a b", File.ReadAllText(Path.Combine(_strFolder, "out.txt")).Trim());
        WaitFor(() => _iEnded > 0);
        Assert.Equal(1, _iEnded);
    }

    [Fact]
    public void RefusesWhileProcessOfThatNameRuns()
    {
        // A random name keeps GetProcessesByName from matching unrelated processes.
        string strName = "slp" + Guid.NewGuid().ToString("N").Substring(0, 8);
        string strExe = Path.Combine(_strFolder, strName);
        File.Copy("/bin/sleep", strExe);
        Process.Start("chmod", "+x " + strExe).WaitForExit();
        // This helper has no handler, so only the refused second call could raise _iEnded.
        Assert.True(new ProcessorCallApplicationHelper().ProcessorCallApplication(strExe, "30", false));
        WaitFor(() => Process.GetProcessesByName(strName).Length > 0);
        try
        {
            Assert.False(NewHelper().ProcessorCallApplication(strExe, "30", false));
            // Gives a wrongly raised end event time to arrive.
            Thread.Sleep(200);
            Assert.Equal(0, _iEnded);
        }
        finally
        {
            // Stops the 30-second sleep so it does not outlive the test.
            foreach (Process process in Process.GetProcessesByName(strName))
                process.Kill();
        }
    }

    [Fact]
    public void FailedStartReturnsFalseWithoutEndEvent()
    {
        Assert.False(NewHelper().ProcessorCallApplication(Path.Combine(_strFolder, "missing"), "", true));

        Assert.Equal(0, _iEnded);
    }
}
