using System;
using System.Diagnostics;

namespace SEForms.Forms
{
    /// <summary>
    /// Runs an outside program.
    /// </summary>
    public class SEProcess
    {
        private Process _process = new Process();

        /// <summary>
        /// The program to run and its command line.
        /// </summary>
        public void StartInfo(string fileName, string arguments)
        {
            _process.StartInfo.FileName = fileName;
            _process.StartInfo.Arguments = arguments;
            _process.StartInfo.UseShellExecute = false;
        }

        public string WorkingDirectory
        {
            set { _process.StartInfo.WorkingDirectory = value; }
        }

        /// <summary>
        /// Starts the program.
        /// </summary>
        public void OpenFile()
        {
            _process.Start();
        }

        public bool HasExited
        {
            get { return _process.HasExited; }
        }

        public void Kill()
        {
            _process.Kill();
        }

        public void Dispose()
        {
            _process.Dispose();
        }
    }
}
