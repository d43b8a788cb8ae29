namespace Facilities
{
    public partial class BaseAnimation
    {
        /// <summary>
        /// Written for the build from its callers: the part names the air conditioner detail views
        /// hand to ControlByString as animationType.X.ToString(). They are the parts of
        /// TemperHumid and TemperHumid_3step, which take the same names as strings.
        /// </summary>
        public enum animationType
        {
            AirIntake, AirBlower, AirExhaust,
            Evaporator, Heater, Stream,
            Cycle1Compressor, Cycle1Condensor, Cycle1CondFan, Cycle1SolenoidValve, Cycle1Pipe,
            Cycle2Compressor, Cycle2Condensor, Cycle2CondFan, Cycle2SolenoidValve, Cycle2Pipe,
            Cycle3Compressor, Cycle3Condensor, Cycle3CondFan, Cycle3SolenoidValve, Cycle3Pipe
        }
    }
}
