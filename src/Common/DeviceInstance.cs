namespace Ixtelin.Synapse3.Common
{
    /// <summary>
    /// What the program knows of a device model; SmartCalibrationDefaults is null when it has none.
    /// </summary>
    public class DeviceInstance
    {
        public SmartCalibrationDefaults SmartCalibrationDefaults { get; set; }
    }

    /// <summary>
    /// The slider ranges of a device's sensor calibration.
    /// </summary>
    public class SmartCalibrationDefaults
    {
        public uint MinRange { get; set; }

        public uint MaxRange { get; set; }

        public uint LiftOffMinRange { get; set; }

        public uint LiftOffMaxRange { get; set; }

        public uint LandingMinRange { get; set; }

        public uint LandingMaxRange { get; set; }
    }
}
