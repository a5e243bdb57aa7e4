/*
 * Drives the calibration view model through a fixed script against the in-memory service and
 * prints a line after each step. Each step sets values on the view model's model and then runs a
 * command, the way bound controls would. The service client and device handle are shared: the view
 * model receives them, and Print reads back what the client holds for the same handle. Reset is
 * then called directly to fire the service's reset event, before and after OnUnLoad.
 */
using Contract.SensorCalibrationLib;
using Ixtelin.Synapse3.CalibrationControlModel;
using Ixtelin.Synapse3.CalibrationControlModel.Orca5;
using Ixtelin.Synapse3.CalibrationControlVM.Orca5;
using Ixtelin.Synapse3.Common;
using System;
using System.Threading;
using System.Windows;

namespace Ixtelin.Synapse3.CalibrationControlVM.Example
{
    /// <summary>
    /// Does the host program's part: sets the calibration view model going on the stand-in service
    /// and prints, after each step, what the service stored and what the model shows.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// The same instance goes to the view model and to Print, so Print reads exactly what the
        /// view model stored.
        /// </summary>
        private static readonly SensorCalibrationClientV2 client = new SensorCalibrationClientV2();
        /// <summary>
        /// Handle 1 is the key for every GetByDeviceHandle and Reset call below.
        /// </summary>
        private static readonly DeviceInfo deviceInfo = new DeviceInfo() { Handle = 1, Name = "Orca5" };
        private static Orca5CalibrationViewModel viewModel;

        [STAThread]
        public static void Main()
        {
            // Only the side effect matters here: the first WPF Application created becomes
            // Application.Current, and it exists before the view model is built.
            new Application();
            viewModel = new Orca5CalibrationViewModel(client, deviceInfo);
            Orca5CalibrationControlModel model = viewModel.CalibrationModel;

            viewModel.OnLoad();
            Print("OnLoad");

            model.HysteresisStatus = true;
            viewModel.HysteresisStatusCommand.Execute(null);
            Print("Hysteresis on");

            model.TrackingModel.Distance = 5;
            // The parameter picks which distances get saved; Standard covers the tracking slider.
            viewModel.LevelStateChangedCommand.Execute(AdjustmentModeEnum.Standard);
            Print("Standard tracking 5");

            model.LiftOffModel.Distance = 6;
            model.LandingDistanceModel.Distance = 6;
            viewModel.LevelStateChangedCommand.Execute(AdjustmentModeEnum.Pro);
            Print("Pro lift-off 6, landing 6");

            // The drag prints twice, mid-drag and after DragCompleted, so the output shows when
            // the new lift-off value reaches the service.
            viewModel.DragStartedCommand.Execute(AdjustmentModeEnum.Pro);
            model.LiftOffModel.Distance = 8;
            viewModel.LevelStateChangedCommand.Execute(AdjustmentModeEnum.Pro);
            Print("Drag to lift-off 8");
            viewModel.DragCompletedCommand.Execute(AdjustmentModeEnum.Pro);
            Print("Drag completed");

            viewModel.DismissCommand.Execute(null);
            // Read straight from the settings singleton and the view model, since Print shows
            // neither.
            Console.WriteLine("Dismiss: CalibrationDismiss " + ApplicationSetting.GetApplicationSettingInstance().CalibrationDismiss + ", hint " + viewModel.WelcomCalibrationVisibility);

            // The client restores tracking 2, lift-off 3, landing 2 in Standard mode and raises
            // the reset event; the printed model values show whether the sliders followed.
            client.Reset(deviceInfo.Handle);
            Print("Reset");

            viewModel.OnUnLoad();
            // Changed with no command after unloading, so the next print shows whether the
            // unloaded view model still answers the reset event.
            model.TrackingModel.Distance = 7;
            client.Reset(deviceInfo.Handle);
            Print("OnUnLoad, tracking 7, reset");
        }

        private static void Print(string step)
        {
            // The view model saves in the background; give the service a moment to store it.
            Thread.Sleep(200);
            // Never null for a handle: the client creates defaults the first time a handle is
            // asked for, and its task is already complete, so Result does not block.
            SensorCalibrationV2 stored = client.GetByDeviceHandle(deviceInfo.Handle).Result;
            Orca5CalibrationControlModel model = viewModel.CalibrationModel;
            Console.WriteLine("{0}: service {1}, tracking {2}, lift-off {3}, landing {4}; model hysteresis {5}, tracking {6}, lift-off {7}, landing {8}",
                step, stored.AdjustmentMode, stored.StandardAdjustment.TrackingDistance, stored.ProAdjustment.LiftOffDistance, stored.ProAdjustment.LandingDistance,
                model.HysteresisStatus, Slider(model.TrackingModel), Slider(model.LiftOffModel), Slider(model.LandingDistanceModel));
        }

        private static string Slider(SliderModel slider)
        {
            // For example, distance 5 with range 1 to 10 prints as "5 (1-10)".
            return slider.Distance + " (" + slider.MinRange + "-" + slider.MaxRange + ")";
        }
    }
}
