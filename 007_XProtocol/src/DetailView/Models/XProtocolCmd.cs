namespace XProtocol.DetailView
{
    /// <summary>
    /// Written for this build (DV_LCDDC470V100 names it, nothing held it): the command byte of the
    /// raw schedule frame it builds and the tag address it logs the schedule change under.
    /// </summary>
    public enum XProtocolCmd
    {
        /// <summary>Modbus function 0x10, write multiple registers: the frame carries start address,
        /// register count and byte count before the values.</summary>
        COMMAND_TYPE_WRITE = 0x10,
        /// <summary>The operating-mode register, the second register (0x0101) of the schedule
        /// frame that starts at 0x0100.</summary>
        CHANGE_OPMODE = 0x0101,
    }
}
