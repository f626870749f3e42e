namespace ElriRo.Models.Enums
{
    /// <summary>  
    /// Device family type
    /// </summary>  
    public enum DeviceFamilyType : byte
    {
        /// <summary>
        /// Byte-backed because QueryResults reads it as a single byte.
        /// </summary>
        Pic18 = 0x01,
        Pic24 = 0x02,
        Pic32 = 0x03
    }
}
