// Stand-in for the device service's calibration client library: the calls this program makes.
using System.Threading.Tasks;

namespace Contract.SensorCalibrationLib
{
    public interface ISensorCalibrationClientV2
    {
        Task<SensorCalibrationV2> GetByDeviceHandle(long handle);

        void SetAdjustmentMode(long handle, AdjustmentMode adjustmentMode);

        void SetStandardAdjustment(long handle, StandardAdjustment standardAdjustment);

        void SetProAdjustment(long handle, ProAdjustment proAdjustment);
    }
}
