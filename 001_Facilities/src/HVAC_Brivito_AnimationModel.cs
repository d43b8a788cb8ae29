namespace Facilities
{
    /// <summary>
    /// The model of the Brivito air handler view: the same fans, damper, stages and counters as
    /// the other air handler views.
    /// </summary>
    public class HVAC_Brivito_AnimationModel : HVAC_AnimationModel
    {
    }
}
