using System;
using System.Runtime.InteropServices;

namespace ElriRo.Core.Native {
    internal static class UnsafeMethods {
        /// <summary>
        /// Adds the font resource from the specified file to the system font table (gdi32, Windows only).
        /// </summary>
        /// <returns>The number of fonts added, or 0 on failure.</returns>
        [DllImport("gdi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        internal static extern int AddFontResource(String lpszFilename);
    }
}
