namespace XProtocol.DetailView
{
    /// <summary>
    /// Column of a unit's general settings in the CommandAddressMap of the DDC470 4-/6-unit
    /// views (DV_UCDDC4704S*, DV_UCDDC4706S*): each unit row holds the set temperature, then the
    /// cooling deviation, then the heating deviation (unit 2, column 1 is register 264).
    /// </summary>
    public enum Category
    {
        SET_TEMPER = 0,
        SET_COOLING_DEV = 1,
        SET_HEATING_DEV = 2,
    }
}
