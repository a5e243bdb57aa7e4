using Ixtelin.Synapse3.Common;

namespace Ixtelin.Synapse3.CalibrationControlModel.Orca5
{
    /// <summary>
    /// What the calibration view shows: the hysteresis switch and the three sliders, each starting
    /// with the range 1-10.
    /// </summary>
    public class Orca5CalibrationControlModel : ObservableObjectModel
    {
        private bool hysteresisStatus;

        public bool HysteresisStatus
        {
            get
            {
                return hysteresisStatus;
            }

            set
            {
                hysteresisStatus = value;
                OnPropertyChanged("HysteresisStatus");
            }
        }

        public SliderModel TrackingModel { get; } = new SliderModel() { MinRange = 1, MaxRange = 10 };

        public SliderModel LiftOffModel { get; } = new SliderModel() { MinRange = 1, MaxRange = 10 };

        public SliderModel LandingDistanceModel { get; } = new SliderModel() { MinRange = 1, MaxRange = 10 };
    }
}
