namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Detail-view model for the SC cooler Bitzer/Hanbell 1-cycle premium temperature-deviation
    /// V100 (CYRENIA). Its view reads only members of the TempPressSPGM V330 model, and its setup
    /// handlers write the same register map (plus a few registers it only writes), so it is that
    /// model under this view's name.
    /// </summary>
    public class DV_SCCoolerBitzerHanbell1cyclesPremium_CYRENIA_TempDev_V100Model : DV_SCCoolerBitzerHanbell1cyclesPremiumTempPressSPGMV330Model
    {
    }
}
