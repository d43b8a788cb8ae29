using System.Windows.Controls;

namespace XProtocol.DetailView
{
    /// <summary>
    /// Base of the controller user controls. Only the defrost methods are used here: each is valued
    /// as its bit in the run/defrost register, so a view hands it to SetupChangeDefrostValue as the mask.
    /// </summary>
    public class BaseUserControl : UserControl
    {
        public enum eDefrostMethod : byte
        {
            // Heater defrost: bit 1 of the run/defrost register (bit 0 is run).
            Heater = 0x02,
        }
    }
}
