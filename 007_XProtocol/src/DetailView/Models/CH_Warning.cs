namespace XProtocol.DetailView
{
    /// <summary>
    /// Written for this build (DV_UCDWDDC201NTCV400 names it, nothing held it):
    /// the alarm bits of data[44] (first eight) and data[43] (the next four), as the sibling view
    /// DV_UCDWDDC201NTCV460 reads the same lamps.
    /// </summary>
    public enum CH_Warning
    {
        wDCNTemperSensorError = 0x01,
        wDCNFanError = 0x02,
        wDCNWaterPumpError = 0x04,
        wDCNReverse = 0x08,
        wDCNWaterPumpDefostingError = 0x10,
        wDCNLP = 0x20,
        wDCNLowTemp = 0x40,
        wDCNHighTemp = 0x80,
        wDCNDefrostTemperSensorError = 0x01,
        wDCNLPUnstable = 0x02,
        wDCNHP = 0x04,
        wDCNINT = 0x08,
    }
}
