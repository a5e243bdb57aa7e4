namespace Ixtelin.Synapse3.CalibrationControlModel
{
    /// <summary>
    /// The reset values that the device service sends as JSON for one device handle.
    /// </summary>
    public class CalibrationCallbackModel
    {
        public ulong Handle { get; set; }

        public string DefAdjustmentMode { get; set; }

        public DefStandardAdjustment DefStandardAdjustment { get; set; }

        public DefProAdjustment DefProAdjustment { get; set; }
    }

    public class DefStandardAdjustment
    {
        public int TrackingDistance { get; set; }
    }

    public class DefProAdjustment
    {
        public int LiftOffDistance { get; set; }

        public int LandingDistance { get; set; }
    }
}
