namespace Ixtelin.Synapse3.Common
{
    /// <summary>
    /// A connected device: the handle the services know it by and its name.
    /// </summary>
    public class DeviceInfo
    {
        public long Handle { get; set; }

        public string Name { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
