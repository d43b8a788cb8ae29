namespace HVACControlLibrary
{
    /// <summary>
    /// Written for the build: state shown by HVAC_BG_BRIMENIX; it uses exactly the members of HVAC_BGModel.
    /// </summary>
    public class HVAC_BG_BRIMENIXModel : HVAC_BGModel
    {
    }
}
