// Stand-in for the CAD host's civil-layer file logger (Autodesk.Civil.Logging.FileLogger): appends one
// time-stamped line a message to a log file, by default the host's log in the temporary folder.
using System;
using System.IO;

namespace Autodesk.Civil.Logging
{
    public class FileLogger
    {
        public enum LogType
        {
            Error
        }

        private readonly string _logFile;

        public FileLogger(string logFile)
        {
            _logFile = logFile;
        }

        public static string GetLogFile()
        {
            return Path.Combine(Path.GetTempPath(), "CadHost", "CadHost.log");
        }

        public void Log(LogType type, string message)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(_logFile));
            File.AppendAllText(_logFile, string.Format("{0:yyyy-MM-dd HH:mm:ss} {1}: {2}{3}", DateTime.Now, type, message, Environment.NewLine));
        }
    }
}
