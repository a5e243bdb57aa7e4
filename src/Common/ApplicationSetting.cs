using Newtonsoft.Json;
using System.IO;

namespace Ixtelin.Synapse3.Common
{
    /// <summary>
    /// The program's settings; one instance, read from the settings file when there is one.
    /// </summary>
    public class ApplicationSetting
    {
        private static ApplicationSetting applicationSetting;

        public string CalibrationDismiss { get; set; }

        public static ApplicationSetting GetApplicationSettingInstance()
        {
            if (applicationSetting == null)
            {
                applicationSetting = File.Exists(UtilityFunctions.SettingsFile)
                    ? JsonConvert.DeserializeObject<ApplicationSetting>(File.ReadAllText(UtilityFunctions.SettingsFile))
                    : new ApplicationSetting();
            }

            return applicationSetting;
        }
    }
}
