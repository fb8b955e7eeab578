using System;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace VellaTro.ControlClass
{
    /// <summary>
    /// Runs command lines (EXP, IMP, EXPDP, IMPDP) through the system's shell with a given
    /// working folder, waiting for the command to end.
    /// </summary>
    public class clsExeWndCommand
    {
        #region Constructor
        public clsExeWndCommand() { }
        #endregion

        #region Methods
        /// <summary>
        /// Runs the command in WorkingDir and returns what it wrote to standard output
        /// followed by what it wrote to standard error.
        /// </summary>
        /// <param name="Command">Command line to run</param>
        /// <param name="WorkingDir">Folder the command runs in</param>
        /// <param name="Arguments">Further arguments put after the command; empty for none</param>
        public string ExecuteCommandSyncWithChangeDir(string Command, string WorkingDir, string Arguments)
        {
            StringBuilder _Error = new StringBuilder();
            using (Process _Process = new Process())
            {
                SetStartInfo(_Process, string.IsNullOrEmpty(Arguments) ? Command : Command + " " + Arguments, WorkingDir);
                _Process.ErrorDataReceived += (sender, e) => { if (e.Data != null) lock (_Error) _Error.AppendLine(e.Data); };
                _Process.Start();
                _Process.BeginErrorReadLine();
                string _Output = _Process.StandardOutput.ReadToEnd();
                _Process.WaitForExit();
                lock (_Error) return _Output + _Error.ToString();
            }
        }

        /// <summary>
        /// Runs the command in WorkingDir on the given process, whose OutputDataReceived,
        /// ErrorDataReceived and Exited handlers the caller has attached. Both streams are
        /// read asynchronously; the call returns once the process has ended or has been
        /// closed by one of the caller's handlers.
        /// </summary>
        public void ExecuteCommandSyncWithChangeDir(Process _Process, string Command, string WorkingDir)
        {
            SetStartInfo(_Process, Command, WorkingDir);
            _Process.EnableRaisingEvents = true;
            _Process.Start();
            _Process.BeginOutputReadLine();
            _Process.BeginErrorReadLine();
            try
            {
                _Process.WaitForExit();
            }
            catch (InvalidOperationException)
            {
                // A handler closed the process (cancelled operation).
            }
        }

        /// <summary>
        /// Ends a command started on the given process, with the tool the shell runs, and frees
        /// the process. On Windows taskkill ends cmd.exe together with the tool it started;
        /// elsewhere the process is the tool itself.
        /// </summary>
        public void StopCommand(Process _Process)
        {
            if (!_Process.HasExited)
            {
                if (Path.DirectorySeparatorChar == '\\')
                    using (Process _Kill = Process.Start(new ProcessStartInfo("taskkill", "/T /F /PID " + _Process.Id) { UseShellExecute = false, CreateNoWindow = true })) _Kill.WaitForExit();
                else
                    _Process.Kill();
            }
            _Process.Close();
        }

        /// <summary>
        /// Sets the process to run the command line through cmd.exe on Windows and /bin/sh elsewhere.
        /// </summary>
        private static void SetStartInfo(Process _Process, string Command, string WorkingDir)
        {
            bool _Windows = Path.DirectorySeparatorChar == '\\';
            _Process.StartInfo.FileName = _Windows ? "cmd.exe" : "/bin/sh";
            // Mono reads Arguments with shell quoting rules: inside double quotes \ " $ ` are escaped.
            // exec makes /bin/sh become the tool, so stopping the process stops the tool.
            _Process.StartInfo.Arguments = _Windows ? "/c " + Command : "-c \"exec " + Command.Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("$", "\\$").Replace("`", "\\`") + "\"";
            _Process.StartInfo.WorkingDirectory = string.IsNullOrEmpty(WorkingDir) ? Environment.CurrentDirectory : WorkingDir;
            _Process.StartInfo.UseShellExecute = false;
            _Process.StartInfo.CreateNoWindow = true;
            _Process.StartInfo.RedirectStandardOutput = true;
            _Process.StartInfo.RedirectStandardError = true;
        }
        #endregion
    }
}
