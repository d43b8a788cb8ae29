namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// The GARTEVEX3301 V322 view (DV_GARTEVEX3301V322, code in DV_GARTEVEX3301V321.xaml.cs) reads the
    /// same output flags as V325 (Fan, Comp, SV, Defrost, DefrostHeater) from the same frame, so
    /// its model is the V325 model under the name its XAML and code use.
    /// </summary>
    public class DV_GARTEVEX3301V322Model : DV_GARTEVEX3301V325Model
    {
    }
}
