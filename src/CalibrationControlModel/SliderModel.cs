/*
 * Holds one slider's range and distance and raises PropertyChanged with the property's name on
 * every set, even when the value is unchanged. Nothing here keeps Distance inside MinRange to
 * MaxRange, or MinRange below MaxRange.
 */
using Ixtelin.Synapse3.Common;

namespace Ixtelin.Synapse3.CalibrationControlModel
{
    /// <summary>
    /// One calibration slider: its range and the distance it shows.
    /// </summary>
    public class SliderModel : ObservableObjectModel
    {
        private int minRange;
        private int maxRange;
        private int distance;

        public int MinRange
        {
            get
            {
                return minRange;
            }

            set
            {
                minRange = value;
                OnPropertyChanged("MinRange");
            }
        }

        public int MaxRange
        {
            get
            {
                return maxRange;
            }

            set
            {
                maxRange = value;
                OnPropertyChanged("MaxRange");
            }
        }

        public int Distance
        {
            get
            {
                return distance;
            }

            set
            {
                // Stored as given: 12 with MaxRange 10 stays 12.
                distance = value;
                OnPropertyChanged("Distance");
            }
        }
    }
}
