/*
 * Launches an external program unless a process with the same name is already running, and can
 * block until it exits. An Exited handler raises EventProcessorEnded, with null sender and
 * arguments, when a started program ends.
 */
using System;
using System.IO;
using System.Diagnostics;

namespace NorlaZo
{
    class ProcessorCallApplicationHelper
    {
        public event EventHandler EventProcessorEnded;
        protected void OnProcessorEnded()
        {
            if (EventProcessorEnded != null)
                EventProcessorEnded(null, null);
        }

        public bool ProcessorCallApplication(string strExe, string strParameters, bool bWait)
        {
            // Matches on the file name without its extension, so C:\a\tool.exe is refused while
            // any process named tool runs.
            System.Diagnostics.Process[] pcsAry = Process.GetProcessesByName(Path.GetFileNameWithoutExtension(strExe));
            if (pcsAry.GetLength(0) > 0)
            {
                return false;
            }
            Process process = new Process();
            process.Exited += new System.EventHandler((object sender, EventArgs e) =>
            {
                OnProcessorEnded();
            });
            // Without this, Exited is never raised and the end event never fires.
            process.EnableRaisingEvents = true;
            process.SynchronizingObject = null;
            process.StartInfo.FileName = strExe;
            process.StartInfo.Arguments = strParameters;
            // For C:\a\tool.exe the working directory is C:\a.
            process.StartInfo.WorkingDirectory = Directory.GetParent(strExe).ToString();
            try
            {
                process.Start();
                if (bWait)
                {
                    // With no SynchronizingObject, the end event may arrive on another thread.
                    process.WaitForExit();
                }
            }
            catch (Exception)
            {
                // A failed start raises no end event and returns false, as a refused one does.
                return false;
            }
            // True means the program was started.
            return true;
        }
    }
}
