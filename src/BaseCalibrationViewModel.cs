/*
 * Abstract base for calibration view models: it wires a dismiss command that records the dismissal
 * in application settings, hides the welcome panel and saves the settings, while subclasses supply
 * load and unload hooks.
 */
using Ixtelin.Synapse3.Common;
using Ixtelin.Synapse3.ViewModelCommon;
using System;
using System.Windows;
using System.Windows.Input;

namespace Ixtelin.Synapse3.CalibrationControlVM
{
    public abstract class BaseCalibrationViewModel : ObservableObjectModel
    {
        /// <summary>
        /// This calls the base class's own private InitializeCommands, and it runs before any
        /// derived constructor, so DismissCommand exists before a subclass wires its own commands.
        /// </summary>
        public BaseCalibrationViewModel()
        {
            InitializeCommands();
        }

        public ICommand DismissCommand { get; set; }

        public abstract void OnLoad();

        public abstract void OnUnLoad();

        private Visibility welcomCalibrationVisibility;

        public Visibility WelcomCalibrationVisibility
        {
            get
            {
                return welcomCalibrationVisibility;
            }

            set
            {
                welcomCalibrationVisibility = value;
                OnPropertyChanged("WelcomCalibrationVisibility");
            }
        }

        private void InitializeCommands()
        {
            DismissCommand = new RelayCommand(Dismiss);
        }

        private void Dismiss(object obj)
        {
            try
            {
                // The flag is set before UpdateSetting so that the save includes it. Any exception
                // here is caught and dropped, so the command never throws to the view.
                ApplicationSetting.GetApplicationSettingInstance().CalibrationDismiss = "1";
                this.WelcomCalibrationVisibility = Visibility.Collapsed;
                UtilityFunctions.UpdateSetting();
            }
            catch (Exception)
            {
            }
        }
    }
}
