using System;
using System.IO;

namespace ConnectionButtons
{
    public static class Util
    {
        /// <summary>Appends the time and the exception to ConnectionButtons.log, beside the settings file.</summary>
        public static void Log(Exception e)
        {
            // Logging can happen before any save has made the folder.
            Directory.CreateDirectory(ConnectionButtonsConfig.Folder);
            File.AppendAllText(Path.Combine(ConnectionButtonsConfig.Folder, "ConnectionButtons.log"), DateTime.Now + " " + e + Environment.NewLine);
        }
    }
}
