using System.ComponentModel;

namespace Ixtelin.Synapse3.Common
{
    /// <summary>
    /// Base of view models and models that the view binds to.
    /// </summary>
    public abstract class ObservableObjectModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
