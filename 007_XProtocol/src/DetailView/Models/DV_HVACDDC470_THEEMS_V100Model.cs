namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// The HVACDDC470 THEEMS V100 view reads the same members as the V160 view (outputs, analog
    /// outputs, steps, humidify/dehumidify settings, schedule) from the same DDC470 frame, so its
    /// model is the V160 model under the name its code uses.
    /// </summary>
    public class DV_HVACDDC470_THEEMS_V100Model : DV_HVACDDC470V160Model
    {
    }
}
