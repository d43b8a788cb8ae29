namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// The GARTEVEX3301 DefrostIn V301 view reads the same system flags and temperature as the
    /// GARTEVEX3301L IXLETRO V24 view, from the same frame, so its model is that model under the
    /// name its XAML and code use. The view calls the solenoid valve flag System_SV.
    /// </summary>
    class DV_GARTEVEX3301_DefrostIn_V301Model : DV_GARTEVEX3301L_DORTALIN_IXLETRO_V24Model
    {
        public bool System_SV
        {
            get { return System_Sol; }
        }
    }
}
