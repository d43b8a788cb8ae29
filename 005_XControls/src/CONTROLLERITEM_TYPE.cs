namespace XControls
{
    /// <summary>
    /// Item kinds passed, cast to int, as a ControllerItem's nShowValueCount: the value is the
    /// number of leading readings the kind shows.
    /// </summary>
    public enum CONTROLLERITEM_TYPE
    {
        /// <summary>Temperature and defrost fin temperature.</summary>
        COANDA_PEIS = 2
    }
}
