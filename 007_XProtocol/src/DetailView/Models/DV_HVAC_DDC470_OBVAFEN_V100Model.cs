namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Model of the HVAC_DDC470_OBVAFEN_V100 view (nothing defined it). The view and its XAML read no value from
    /// it beyond the controller name; Update and Init only tell the bound view to refresh.
    /// </summary>
    public class DV_HVAC_DDC470_OBVAFEN_V100Model : DetailViewModelBase
    {
        public void Update(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;

            OnPropertyChanged(string.Empty);
        }

        public void Init()
        {
            OnPropertyChanged(string.Empty);
        }
    }
}
