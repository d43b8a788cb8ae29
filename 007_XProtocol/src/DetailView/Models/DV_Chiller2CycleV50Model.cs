namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Model of the 2-cycle chiller V5.0 view (nothing defined it). The view animates the same
    /// outputs as the V3.1 view, and its handler reads the run state from the same register 231
    /// (bit 0 of data[66]) that the V3.1 handler and view use, so the V3.1 model's decoding of
    /// register 231 serves as it is.
    /// </summary>
    public class DV_Chiller2CycleV50Model : DV_Chiller2CycleV31Model
    {
    }
}
