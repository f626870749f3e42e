/*
 * Holds the one-byte command codes as byte constants, so each can fill a packet's Command byte
 * directly or serve as a switch case label. The outer codes lie in 0x62–0x96 and 0xF3–0xF7, while
 * the nested bootloader codes use 0x02–0x08 and 0xFF, so the two sets share no value.
 */
namespace ElriRo.Models.Enums
{
    /// <summary>  
    /// Contains the available commands.
    /// </summary>  
    public static class Command
    {
        public const byte GetPowerLimit = 0x62;
        public const byte SetPowerLimit = 0x63;
        public const byte GetUuid = 0x70;
        public const byte SetSimOsEnterDfu = 0x70;
        public const byte SetEnterDfuMode = 0x72;
        public const byte GetWheelVersion = 0x80;
        public const byte GetFwVersion = 0x81;
        public const byte GetClutchBitePoint = 0x82;
        public const byte SetClutchBitePoint = 0x83;
        /// <summary>
        /// Each Get/Set pair named for one setting uses two adjacent codes, but which is lower
        /// varies: 0x83 sets the bite point, yet 0x84 sets the clutch mode.
        /// </summary>
        public const byte SetClutchMode = 0x84;
        public const byte GetClutchMode = 0x85;
        public const byte SetClutch1Dz = 0x86;
        public const byte GetClutch1Dz = 0x87;
        public const byte SetClutch2Dz = 0x88;
        public const byte GetClutch2Dz = 0x89;
        public const byte SetAutoCalibOn = 0x8A;
        public const byte SetAutoCalibOff = 0x8B;
        public const byte GetMasterClutch = 0x8C;
        public const byte SetMasterClutch = 0x8D;
        public const byte GetClutchMinMax = 0x8E;
        public const byte GetAllDz = 0x8F;
        public const byte GetAutoCalibrationInterval = 0x90;
        public const byte GetEncoderUpdateRate = 0x93;
        public const byte SetEncoderUpdateRate = 0x94;
        public const byte GetBitePointOTF = 0x95;
        public const byte SetBitePointOTF = 0x96;
        public const byte GetI2CDevices = 0xF3;
        public const byte SetDeviceTaskState = 0xF6;
        public const byte GetDeviceTaskState = 0xF7;

        /// <summary>  
        /// BootLoader mode
        /// </summary>  
        public static class BootLoader
        {
            /// <summary>
            /// These codes pair with the bootloader structs of matching name, such as
            /// ProgramDeviceCommand for 0x05 and GetDataResults for 0x07.
            /// </summary>
            public const byte QueryDevice = 0x02;
            public const byte UnlockConfig = 0x03;
            public const byte EraseDevice = 0x04;
            public const byte ProgramDevice = 0x05;
            public const byte ProgramComplete = 0x06;
            public const byte GetData = 0x07;
            public const byte ResetDevice = 0x08;
            public const byte GetEncryptedFf = 0xFF;
        }

    }
}
