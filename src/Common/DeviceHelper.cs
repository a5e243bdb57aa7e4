using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;

namespace Ixtelin.Synapse3.Common
{
    public static class DeviceHelper
    {
        /// <summary>
        /// The instance for the device, from the device list beside the program, matched by name;
        /// a device not on the list gets an instance without defaults.
        /// </summary>
        public static DeviceInstance GetDeviceInstance(DeviceInfo deviceInfo)
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Devices.json");
            Dictionary<string, SmartCalibrationDefaults> devices = JsonConvert.DeserializeObject<Dictionary<string, SmartCalibrationDefaults>>(File.ReadAllText(path));
            SmartCalibrationDefaults defaults;
            devices.TryGetValue(deviceInfo.Name, out defaults);
            return new DeviceInstance() { SmartCalibrationDefaults = defaults };
        }
    }
}
