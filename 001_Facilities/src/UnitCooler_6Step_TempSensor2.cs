namespace Facilities
{
    /// <summary>
    /// Written for the build: the tile the average views (UnitCooler_6Step_Avg, UnitCooler_4Step_Avg)
    /// place per unit. Its own sources were missing; those views drive it only through the
    /// UnitCooler_6Step_Sensor members (name, temperatures, state, enable, run), which the
    /// individual tile implements, so it is that tile.
    /// </summary>
    public class UnitCooler_6Step_TempSensor2 : UnitCooler_6Step_TempSensor1
    {
    }
}
