namespace HVACControlLibrary
{
    public partial class UnitCooler6Step
    {
        /// <summary>
        /// Written for the build: the unit states the controller reports, as the 6-step unit-cooler
        /// tiles read them (0 stop, 1 run/cooling, 2 heating, 3 defrost, 4 alarm; anything else is
        /// offline). The tiles compare the protocol value cast to int against these.
        /// </summary>
        public enum ControlState
        {
            Stop = 0,
            Run = 1,
            Heat = 2,
            Defrost = 3,
            Alarm = 4
        }
    }
}
