// Stand-in for the device service's calibration client library: the service's events.
using System;

namespace Contract.SensorCalibrationLib
{
    public class DeviceEventsClient
    {
        private static readonly DeviceEventsClient deviceEventsClient = new DeviceEventsClient();

        /// <summary>
        /// Raised with the JSON of an event for any device.
        /// </summary>
        public event Action<string> OnCommonJsonDataEvent;

        public static DeviceEventsClient getInstance()
        {
            return deviceEventsClient;
        }

        internal void RaiseCommonJsonDataEvent(string data)
        {
            OnCommonJsonDataEvent?.Invoke(data);
        }
    }
}
