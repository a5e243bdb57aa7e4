using Ixtelin.Synapse3.Common;
using System;
using System.IO;

namespace Ixtelin.Synapse3.Logging
{
    public static class RzLogger
    {
        /// <summary>
        /// Appends the message, with the time, to the log file in the application-data folder.
        /// </summary>
        public static void WriteLogs(string message)
        {
            Directory.CreateDirectory(UtilityFunctions.AppDataFolder);
            File.AppendAllText(Path.Combine(UtilityFunctions.AppDataFolder, "Calibration.log"), DateTime.Now.ToString("o") + " " + message + Environment.NewLine);
        }
    }
}
