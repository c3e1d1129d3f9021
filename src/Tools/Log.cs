using System;
using System.IO;

namespace GalleNia.Tools
{
    /// <summary>
    /// Trace of the program's steps. Nothing is written until EnableLogFile (the "DEBUG" argument
    /// of Main); then every line goes to SelraFen.log in the working folder, and Write also echoes
    /// it on the console.
    /// </summary>
    public static class Log
    {
        private static string _file;
        private static readonly object _lock = new object();

        /// <summary>
        /// Starts a new log file in the working folder.
        /// </summary>
        public static void EnableLogFile()
        {
            lock (_lock)
            {
                _file = GeneralTool.GetTmpPath() + "SelraFen.log";
                File.WriteAllText(_file, string.Empty);
            }
        }

        /// <summary>
        /// Empties the log file, so it starts at the current job (the movie export).
        /// </summary>
        public static void Reset()
        {
            if (_file == null)
                return;
            lock (_lock)
            {
                File.WriteAllText(_file, string.Empty);
            }
        }

        public static void Write(string text)
        {
            if (_file == null)
                return;
            Console.WriteLine(text);
            WriteInFile(text);
        }

        public static void WriteInFile(string text)
        {
            if (_file == null)
                return;
            // Threads of the export write here too.
            lock (_lock)
            {
                File.AppendAllText(_file, DateTime.Now.ToString("HH:mm:ss.fff") + " " + text + Environment.NewLine);
            }
        }
    }
}
