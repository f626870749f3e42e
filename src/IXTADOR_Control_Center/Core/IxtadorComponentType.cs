/*
 * Bit flags naming the installable components, so one value can hold any set of them; None is the
 * empty set and each member owns one distinct bit.
 */
using System;

namespace ElriRo.Core {
    [Flags]
    public enum IxtadorComponentType {
        None                        = 0,
        ArduinoDrivers              = 1 << 0,
        Usbd480Drivers              = 1 << 1,
        VocoreDrivers               = 1 << 2,
        DfuDrivers                  = 1 << 3,
        SimHub                      = 1 << 4,
        FpeDash                     = 1 << 5,
        FpeLedProfile               = 1 << 6,
        GtMaxDash                   = 1 << 7,
        GtMaxLedsProfile            = 1 << 8,
        IRacingAdditionalProperties = 1 << 9,
        IdentifierCorrection        = 1 << 10
    }
}
