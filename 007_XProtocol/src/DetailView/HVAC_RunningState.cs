// Run state bit of an HVAC controller's run/stop byte (nothing defined it). The DDC530 air
// conditioner views test the same bit with 0x01 for the power button.
namespace XProtocol.DetailView
{
    public enum HVAC_RunningState
    {
        RUNNING = 0x01
    }
}
