namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Model of the 4-cycle chiller V130 view (nothing defined it). The view uses the same flags
    /// as the V136 view, and the V130 handler reads the alarm word 245 bit for bit as the V136
    /// handler does (halon at bit 0 of the register's first byte), so the V136 model serves as it is.
    /// </summary>
    public class DV_Chiller4cycle_V130Model : DV_Chiller4cycle_V136Model
    {
    }
}
