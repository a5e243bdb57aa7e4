/*
 * Three xUnit facts check the pieces the view model commands rest on: writing the settings file,
 * looking up device defaults by name, and reading the reset event's JSON as
 * CalibrationCallbackModel. They use real files, in the user's application-data folder and beside
 * the test binary, and shared static instances.
 */
using Contract.SensorCalibrationLib;
using Ixtelin.Synapse3.CalibrationControlModel;
using Ixtelin.Synapse3.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.IO;
using System.Threading.Tasks;
using Xunit;

namespace Ixtelin.Synapse3.CalibrationControlVM.Tests
{
    /// <summary>
    /// The parts below the view models that their commands rest on; the view models need WPF to load.
    /// </summary>
    public class CalibrationTests
    {
        [Fact]
        public void DismissSaveWritesTheFlagToTheSettingsFile()
        {
            // This is the process-wide settings singleton, so the value stays set for anything
            // else in the same run.
            ApplicationSetting.GetApplicationSettingInstance().CalibrationDismiss = "1";
            UtilityFunctions.UpdateSetting();

            // The file is read back rather than the instance, so the check covers what was
            // serialized.
            Assert.Equal("1", (string)JObject.Parse(File.ReadAllText(UtilityFunctions.SettingsFile))["CalibrationDismiss"]);
        }

        [Fact]
        public void DeviceLookupGivesListedDefaultsAndNoneForOtherDevices()
        {
            SmartCalibrationDefaults defaults = DeviceHelper.GetDeviceInstance(new DeviceInfo() { Name = "Orca5" }).SmartCalibrationDefaults;

            // The order is min and max for tracking, then lift-off, then landing, and the values
            // come from the Devices.json beside the test binary.
            Assert.Equal(new uint[] { 1, 10, 2, 10, 1, 9 }, new[] { defaults.MinRange, defaults.MaxRange, defaults.LiftOffMinRange, defaults.LiftOffMaxRange, defaults.LandingMinRange, defaults.LandingMaxRange });
            // TryGetValue leaves defaults null for an unlisted name, so the lookup gives an
            // instance with null rather than throwing.
            Assert.Null(DeviceHelper.GetDeviceInstance(new DeviceInfo() { Name = "Other" }).SmartCalibrationDefaults);
        }

        [Fact]
        public async Task ResetEventIsReadAsCalibrationCallbackModel()
        {
            SensorCalibrationClientV2 client = new SensorCalibrationClientV2();
            string data = null;
            // The handler stays on the static event client after the test. data is set before
            // Reset returns because the event is raised inside Reset.
            DeviceEventsClient.getInstance().OnCommonJsonDataEvent += json => data = json;

            client.Reset(7);

            // The event's property names match CalibrationCallbackModel; the mode arrives as the
            // enum's name, for example "Standard".
            CalibrationCallbackModel model = JsonConvert.DeserializeObject<CalibrationCallbackModel>(data);
            SensorCalibrationV2 stored = await client.GetByDeviceHandle(7);
            Assert.Equal(7UL, model.Handle);
            Assert.Equal(stored.AdjustmentMode.ToString(), model.DefAdjustmentMode);
            // The stored distances are uint and the event's are int, so the event side is cast;
            // with the client's defaults both sides are 2, 3, 2.
            Assert.Equal(new[] { stored.StandardAdjustment.TrackingDistance, stored.ProAdjustment.LiftOffDistance, stored.ProAdjustment.LandingDistance }, new[] { (uint)model.DefStandardAdjustment.TrackingDistance, (uint)model.DefProAdjustment.LiftOffDistance, (uint)model.DefProAdjustment.LandingDistance });
        }
    }
}
