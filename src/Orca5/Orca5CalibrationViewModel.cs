/*
 * View model for an Orca5 sensor's calibration screen. OnLoad looks up the device instance,
 * applies the slider ranges from its defaults, starts an async read of the current calibration and
 * subscribes to device JSON events. OnUnLoad removes that subscription. Slider commands send the
 * tracking distance or the lift-off and landing distances to the sensor client on a background
 * task. The isLoading flag stops values set by code, from the initial read or a reset event, from
 * being sent back to the device. The isDragging flag holds back saves until a drag ends.
 */
using Contract.SensorCalibrationLib;
using Newtonsoft.Json;
using Ixtelin.Synapse3.CalibrationControlModel;
using Ixtelin.Synapse3.CalibrationControlModel.Orca5;
using Ixtelin.Synapse3.Common;
using Ixtelin.Synapse3.Logging;
using Ixtelin.Synapse3.ViewModelCommon;
using System;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Ixtelin.Synapse3.CalibrationControlVM.Orca5
{
    public class Orca5CalibrationViewModel : BaseCalibrationViewModel
    {
        private Orca5CalibrationControlModel orca5CalibrationModel = new Orca5CalibrationControlModel();
        private bool isLoading;
        private bool isDragging;

        private DeviceInfo deviceInfo;
        private DeviceInstance deviceInstance;

        private ISensorCalibrationClientV2 sensorClientV2;

        /// <summary>
        /// The base constructor has already set DismissCommand. This class's own InitializeCommands
        /// then adds the slider and mode commands.
        /// </summary>
        public Orca5CalibrationViewModel(ISensorCalibrationClientV2 sensorClientV2, DeviceInfo deviceInfo)
        {
            this.deviceInfo = deviceInfo;
            this.sensorClientV2 = sensorClientV2;
            InitializeCommands();
        }


        public ICommand HysteresisStatusCommand { get; set; }
        public ICommand DragStartedCommand { get; set; }
        public ICommand DragCompletedCommand { get; set; }
        public ICommand LevelStateChangedCommand { get; set; }


        private void InitializeCommands()
        {
            HysteresisStatusCommand = new RelayCommand(HysteresisStatusChanged);
            DragStartedCommand = new RelayCommand(DragStarted);
            DragCompletedCommand = new RelayCommand(DragCompleted);
            LevelStateChangedCommand = new RelayCommand(LevelStateChanged);
        }

        public Orca5CalibrationControlModel CalibrationModel
        {
            get
            {
                return orca5CalibrationModel;
            }

            set
            {
                orca5CalibrationModel = value;
                OnPropertyChanged("CalibrationModel");
            }
        }

        public override void OnLoad()
        {
            isLoading = true;
            // The device instance must be fetched first, because InitializeDefaultValues
            // dereferences it.
            deviceInstance = DeviceHelper.GetDeviceInstance(deviceInfo);
            InitializeDefaultValues();
            // This async void call returns at its first await, so RegisterEvent runs while
            // isLoading is still true. Saves stay blocked until the read completes.
            LoadCalibrationSettings();
            RegisterEvent();
        }

        private void RegisterEvent()
        {
            DeviceEventsClient.getInstance().OnCommonJsonDataEvent += OnCommonJsonDataEvent;
        }

        private void UnRegisterEvent()
        {
            DeviceEventsClient.getInstance().OnCommonJsonDataEvent -= OnCommonJsonDataEvent;
        }

        private void InitializeDefaultValues()
        {
            // When the device has no defaults, the ranges keep whatever values the model already
            // holds. The defaults are cast to int.
            if (deviceInstance.SmartCalibrationDefaults != null)
            {
                CalibrationModel.TrackingModel.MinRange = (int)deviceInstance.SmartCalibrationDefaults.MinRange;
                CalibrationModel.TrackingModel.MaxRange = (int)deviceInstance.SmartCalibrationDefaults.MaxRange;

                CalibrationModel.LiftOffModel.MinRange = (int)deviceInstance.SmartCalibrationDefaults.LiftOffMinRange;
                CalibrationModel.LiftOffModel.MaxRange = (int)deviceInstance.SmartCalibrationDefaults.LiftOffMaxRange;

                CalibrationModel.LandingDistanceModel.MinRange = (int)deviceInstance.SmartCalibrationDefaults.LandingMinRange;
                CalibrationModel.LandingDistanceModel.MaxRange = (int)deviceInstance.SmartCalibrationDefaults.LandingMaxRange;
            }
        }

        /// <summary>
        /// Runs on the calling thread after the await; any failure, including missing parts of the
        /// result, is only logged. Loading ends once the distances are set.
        /// </summary>
        private async void LoadCalibrationSettings()
        {
            try
            {
                SensorCalibrationV2 calibration = await this.sensorClientV2.GetByDeviceHandle(deviceInfo.Handle);
                // HysteresisStatus is the model's flag for Pro mode: true means Pro and false
                // means Standard.
                CalibrationModel.HysteresisStatus = calibration.AdjustmentMode == AdjustmentMode.Pro;

                CalibrationModel.TrackingModel.Distance = (int)calibration.StandardAdjustment.TrackingDistance;

                CalibrationModel.LiftOffModel.Distance = (int)calibration.ProAdjustment.LiftOffDistance;
                CalibrationModel.LandingDistanceModel.Distance = (int)calibration.ProAdjustment.LandingDistance;
            }
            catch (Exception e)
            {
                RzLogger.WriteLogs("Device Name: " + deviceInfo.ToString() + Environment.NewLine + " Exception: " + Environment.NewLine + " " + e.ToString());
            }

            // This sits outside the try, so saves are re-enabled even when the read fails.
            isLoading = false;
        }


        public override void OnUnLoad()
        {
            UnRegisterEvent();
        }

        private void HysteresisStatusChanged(object obj)
        {
            SaveAdjustmentMode();
        }

        private void DragStarted(object obj)
        {
            isDragging = true;
        }

        private void DragCompleted(object obj)
        {
            isDragging = false;
            SaveCalibrationTrackingValues(obj);
        }

        private void LevelStateChanged(object obj)
        {
            // Level changes during a drag are skipped, and DragCompleted saves the final value
            // once. A drag from 3 to 7 skips 4, 5, 6 and 7, then saves 7 on release.
            if (isDragging == false)
            {
                SaveCalibrationTrackingValues(obj);
            }
        }

        private void SaveCalibrationTrackingValues(object obj)
        {
            // Values set by code during loading or a reset return here, so they are not written
            // back to the device.
            if (isLoading)
            {
                return;
            }

            // The command parameter must be a boxed AdjustmentModeEnum, or the cast throws. A
            // value other than Standard or Pro saves nothing.
            switch ((AdjustmentModeEnum)obj)
            {
                case AdjustmentModeEnum.Standard: { SaveStandardAdjustment(); } break;
                case AdjustmentModeEnum.Pro: { SaveProAdjustment(); } break;
            }
        }


        private async void SaveAdjustmentMode()
        {
            try
            {
                AdjustmentMode adjustmentModeData = CalibrationModel.HysteresisStatus ? AdjustmentMode.Pro : AdjustmentMode.Standard;

                // Sent in the background; a failure there is caught and logged below.
                await Task.Run(() =>
                {
                    sensorClientV2.SetAdjustmentMode(this.deviceInfo.Handle, adjustmentModeData);
                });
            }
            catch (Exception e)
            {
                RzLogger.WriteLogs("Device Name: " + deviceInfo.ToString() + Environment.NewLine + " Exception at Save Adjustment Mode: " + Environment.NewLine + " " + e.ToString());
            }
        }

        private async void SaveStandardAdjustment()
        {
            try
            {
                StandardAdjustment standardAdjustment = new StandardAdjustment()
                {
                    TrackingDistance = (uint)CalibrationModel.TrackingModel.Distance
                };

                await Task.Run(() =>
                {
                    sensorClientV2.SetStandardAdjustment(this.deviceInfo.Handle, standardAdjustment);
                });
            }
            catch (Exception e)
            {
                RzLogger.WriteLogs("Device Name: " + deviceInfo.ToString() + Environment.NewLine + " Exception at Save Standard Adjustment: " + Environment.NewLine + " " + e.ToString());
            }
        }

        private async void SaveProAdjustment()
        {
            try
            {
                // Lift-off must stay above landing. With lift-off 3 and landing 5, landing is set
                // to 2 in the model before the pair is sent.
                if (CalibrationModel.LiftOffModel.Distance <= CalibrationModel.LandingDistanceModel.Distance)
                {
                    CalibrationModel.LandingDistanceModel.Distance = CalibrationModel.LiftOffModel.Distance - 1;
                }

                // Both distances are cast from int to uint for the client call.
                ProAdjustment proAdjustment = new ProAdjustment()
                {
                    LiftOffDistance = (uint)CalibrationModel.LiftOffModel.Distance,
                    LandingDistance = (uint)CalibrationModel.LandingDistanceModel.Distance,
                };

                await Task.Run(() =>
                {
                    sensorClientV2.SetProAdjustment(this.deviceInfo.Handle, proAdjustment);
                });
            }
            catch (Exception e)
            {
                RzLogger.WriteLogs("Device Name: " + deviceInfo.ToString() + Environment.NewLine + " Exception at Save Pro Adjustment: " + Environment.NewLine + " " + e.ToString());
            }
        }

        private void OnCommonJsonDataEvent(string data)
        {
            // Every device's events arrive here. Only events whose handle matches this view
            // model's device go on to update the model.
            CalibrationCallbackModel callBackDataModel = JsonConvert.DeserializeObject<CalibrationCallbackModel>(data);

            if ((long)callBackDataModel.Handle != this.deviceInfo.Handle)
            {
                return;
            }

            // Invoke runs the update synchronously on the UI thread. Setting isLoading around it
            // makes any save reached through SaveCalibrationTrackingValues return early while
            // reset values are applied.
            System.Windows.Application.Current.Dispatcher.Invoke(() =>
            {
                isLoading = true;
                UpdateResetValues(callBackDataModel);

                isLoading = false;
            });
        }

        private void UpdateResetValues(CalibrationCallbackModel model)
        {
            AdjustmentModeEnum mode;

            // The mode name is parsed case-insensitively. An unparseable or unknown name falls
            // back to Standard, because HysteresisStatus is set to false.
            if (Enum.TryParse(model.DefAdjustmentMode, true, out mode))
            {
                CalibrationModel.HysteresisStatus = mode == AdjustmentModeEnum.Pro;
            }
            else
            {
                CalibrationModel.HysteresisStatus = false;
            }

            if (model.DefStandardAdjustment != null)
            {
                CalibrationModel.TrackingModel.Distance = model.DefStandardAdjustment.TrackingDistance;
            }

            // Landing is assigned before lift-off, and no lift-off-above-landing check is applied
            // to reset values.
            if (model.DefProAdjustment != null)
            {
                CalibrationModel.LandingDistanceModel.Distance = model.DefProAdjustment.LandingDistance;
                CalibrationModel.LiftOffModel.Distance = model.DefProAdjustment.LiftOffDistance;
            }
        }
     
    }
}
