// Stand-in for the device service's calibration client library: a device's calibration.
namespace Contract.SensorCalibrationLib
{
    public enum AdjustmentMode
    {
        Standard,
        Pro
    }

    public class SensorCalibrationV2
    {
        public AdjustmentMode AdjustmentMode { get; set; }

        public StandardAdjustment StandardAdjustment { get; set; }

        public ProAdjustment ProAdjustment { get; set; }
    }

    public class StandardAdjustment
    {
        public uint TrackingDistance { get; set; }
    }

    public class ProAdjustment
    {
        public uint LiftOffDistance { get; set; }

        public uint LandingDistance { get; set; }
    }
}
