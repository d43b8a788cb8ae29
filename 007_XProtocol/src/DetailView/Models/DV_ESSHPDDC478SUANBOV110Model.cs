namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Model of the ESS HP DDC478 SUANBO V110 view (nothing defined it). The view reads and sets
    /// the same registers as the V100 view (263, 265, 279 to 295, the remote stop), so the V100
    /// model serves for them. V110 adds a hybrid operating mode: the handler words register 266
    /// (0x10a) as 0 cooling, 1 heating, 2 hybrid, the codes the view's mode list offers.
    /// </summary>
    public class DV_ESSHPDDC478SUANBOV110Model : DV_ESSHPDDC478SUANBOV100Model
    {
        public enum UI_OPMode
        {
            COOLING = 0,
            HEATING = 1,
            HYBRID = 2
        }
    }
}
