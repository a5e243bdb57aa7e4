using Newtonsoft.Json;
using System;
using System.IO;

namespace Ixtelin.Synapse3.Common
{
    public static class UtilityFunctions
    {
        /// <summary>
        /// The user's application-data folder, which holds the settings file and the log.
        /// </summary>
        public static readonly string AppDataFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Ixtelin", "Synapse3");

        public static readonly string SettingsFile = Path.Combine(AppDataFolder, "Settings.json");

        /// <summary>
        /// Writes the settings instance to the settings file as JSON.
        /// </summary>
        public static void UpdateSetting()
        {
            Directory.CreateDirectory(AppDataFolder);
            File.WriteAllText(SettingsFile, JsonConvert.SerializeObject(ApplicationSetting.GetApplicationSettingInstance(), Formatting.Indented));
        }
    }
}
