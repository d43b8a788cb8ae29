namespace XProtocol.DetailView
{
    /// <summary>
    /// Written for this build (DV_UCDWDDC201NTCV490 names it, nothing held it): register addresses,
    /// each member carrying its address in its name (COL200_... = 200), matching the addresses the
    /// sibling view DV_UCDWDDC201NTCV460 writes the same settings at and recent_data[address - 200].
    /// </summary>
    public enum ACol
    {
        COL219_COMMAND_OPERATION = 219,
        COL247_SETUP_5DI_INTERLOCK_MODE = 247,
        COL248_SETUP_8DI_INTERLOCK_MODE = 248,
        COL249_COMMAND_01_STEP = 249,
        COL250_COMMAND_02_STEP = 250,
        COL251_COMMAND_03_STEP = 251,
        COL252_COMMAND_04_STEP = 252,
        COL253_COMMAND_05_STEP = 253,
        COL254_COMMAND_06_STEP = 254,
        COL255_COMMAND_07_STEP = 255,
        COL256_COMMAND_08_STEP = 256,
        COL257_COMMAND_09_STEP = 257,
        COL258_COMMAND_10_STEP = 258,
        COL259_COMMAND_11_STEP = 259,
        COL260_COMMAND_12_STEP = 260,
        COL261_COMMAND_13_STEP = 261,
        COL262_COMMAND_14_STEP = 262,
        COL263_COMMAND_15_STEP = 263,
    }
}
