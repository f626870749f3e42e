namespace ElriRo.Models.Enums
{
    /// <summary>
    /// Values start at 1; a zero byte matches no member.
    /// </summary>
    public enum Clutch : byte
    {
        /// <summary>  
        /// Clutch 1. 
        /// </summary>  
        Right = 0x01,

        /// <summary>  
        /// Clutch 2.
        /// </summary>  
        Left = 0x02,
    }
}
