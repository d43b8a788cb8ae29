namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// The DV_HVAC_DDC470_PELLARIX_4HUMIOUTPUT_V103 view reads the same members as the V160 view (outputs, analog outputs, steps,
    /// humidify/dehumidify settings, schedule) from the same DDC470 frame, so its model is the V160
    /// model under the name its code uses.
    /// </summary>
    public class DV_HVAC_DDC470_PELLARIX_4HUMIOUTPUT_V103Model : DV_HVACDDC470V160Model
    {
    }
}
