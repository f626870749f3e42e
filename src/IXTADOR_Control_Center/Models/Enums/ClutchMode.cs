namespace ElriRo.Models.Enums
{
    /// <summary>
    /// Values 0 to 2; casting any other byte gives an unnamed value, not an error.
    /// </summary>
    public enum ClutchMode : byte
    {
        /// <summary>  
        /// Combine right & left.
        /// </summary>  
        Combined = 0,

        /// <summary>  
        /// Use right / left independently.
        /// </summary>  
        Separate = 1,

        /// <summary>  
        /// Calibrate the clutches and set to independent mode.
        /// </summary>  
        Auto = 2,
    }
}
