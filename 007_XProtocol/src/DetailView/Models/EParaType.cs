namespace XProtocol.DetailView
{
    /// <summary>
    /// Written for this build (DV_ESSHP101 names it, nothing held it): the set type passed with a
    /// write. The sibling ESS heat-pump view (DV_ESSHPDDC478HEATAIRV100) sends the power switch
    /// with set type 1 and the defrost bit with set type 2, as DV_ESSHP101 sends them here.
    /// </summary>
    public enum EParaType
    {
        Switch = 1,
        Bit = 2,
    }
}
