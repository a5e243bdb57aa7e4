namespace Ixtelin.Synapse3.CalibrationControlModel
{
    /// <summary>
    /// The slider commands' parameter: which distances to save.
    /// </summary>
    public enum AdjustmentModeEnum
    {
        Standard,
        Pro
    }
}
