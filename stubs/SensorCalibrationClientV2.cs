// Stand-in for the device service's calibration client library: keeps each handle's calibration
// in memory instead of on the device.
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Contract.SensorCalibrationLib
{
    public class SensorCalibrationClientV2 : ISensorCalibrationClientV2
    {
        private readonly Dictionary<long, SensorCalibrationV2> calibrations = new Dictionary<long, SensorCalibrationV2>();

        public Task<SensorCalibrationV2> GetByDeviceHandle(long handle)
        {
            return Task.FromResult(Get(handle));
        }

        public void SetAdjustmentMode(long handle, AdjustmentMode adjustmentMode)
        {
            Get(handle).AdjustmentMode = adjustmentMode;
        }

        public void SetStandardAdjustment(long handle, StandardAdjustment standardAdjustment)
        {
            Get(handle).StandardAdjustment = standardAdjustment;
        }

        public void SetProAdjustment(long handle, ProAdjustment proAdjustment)
        {
            Get(handle).ProAdjustment = proAdjustment;
        }

        /// <summary>
        /// Restores the handle's defaults and raises the reset event with them.
        /// </summary>
        public void Reset(long handle)
        {
            SensorCalibrationV2 defaults = Defaults();
            lock (calibrations)
            {
                calibrations[handle] = defaults;
            }

            DeviceEventsClient.getInstance().RaiseCommonJsonDataEvent(JsonConvert.SerializeObject(new
            {
                Handle = (ulong)handle,
                DefAdjustmentMode = defaults.AdjustmentMode.ToString(),
                DefStandardAdjustment = defaults.StandardAdjustment,
                DefProAdjustment = defaults.ProAdjustment
            }));
        }

        private SensorCalibrationV2 Get(long handle)
        {
            lock (calibrations)
            {
                SensorCalibrationV2 calibration;
                if (!calibrations.TryGetValue(handle, out calibration))
                {
                    calibration = Defaults();
                    calibrations[handle] = calibration;
                }

                return calibration;
            }
        }

        private static SensorCalibrationV2 Defaults()
        {
            return new SensorCalibrationV2()
            {
                AdjustmentMode = AdjustmentMode.Standard,
                StandardAdjustment = new StandardAdjustment() { TrackingDistance = 2 },
                ProAdjustment = new ProAdjustment() { LiftOffDistance = 3, LandingDistance = 2 }
            };
        }
    }
}
