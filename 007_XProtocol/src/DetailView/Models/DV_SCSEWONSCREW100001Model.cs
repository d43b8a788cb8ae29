namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Detail-view model for the SEWON screw controller: the view and its ChartControl plotters
    /// only hand it the packet (Update) and pass it to the charts. The charts read series values
    /// by name (Value{ChartId}_{n}) only once a ChartId is set, which nothing does, so the model
    /// carries no values; Update only refreshes the bindings.
    /// </summary>
    public class DV_SCSEWONSCREW100001Model : DetailViewModelBase
    {
        public void Update(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;

            OnPropertyChanged("");
        }
    }
}
