/*
 * Reads and writes RGB colours on a TorontoDevice per mode, resets them, and stores them to EEPROM
 * through vendor control transfers. Every method returns false for a null device, otherwise sleeps
 * 25 ms and then returns the transfer's result.
 */
using Zalvazo.Devices;
using System.Windows.Media;
using System.Threading;

namespace Zalvazo.Device.STRIKE3
{
    static class DeviceControl
    {
        private const byte ZALVAZO_COMAND_COLOUR_READ = 144;
        private const byte ZALVAZO_COMAND_COLOURS = 145;
        private const ushort API_COMMAND = 184;
        private const ushort API_SAVE = 440;
        private const ushort API_UPDATE_EEPROM = 112;

        public enum Mode:byte { One = 1, Two = 2, Three = 3 };

        public static bool ReadColour(TorontoDevice device, DeviceControl.Mode mode, out Color colour)
        {
            bool readSuccessful = false;
            byte[] pollbuf = new byte[3];
            // Stays the default all-zero colour when the device is null or the transfer fails.
            colour = new Color();

            if (device == null)
                return readSuccessful;
            // Wait 25ms

            Thread.Sleep(25);
            // The mode's byte value is widened to ushort as the second argument, so One through
            // Three pass as 1 to 3.
            if (device.VendorCommandIn(ZALVAZO_COMAND_COLOUR_READ, (ushort)mode, API_COMMAND, pollbuf))
            {
                colour.R = pollbuf[0];
                colour.G = pollbuf[1];
                colour.B = pollbuf[2];
                // Alpha is fixed at 255 so a successful read is always opaque.
                colour.A = 255;
                readSuccessful = true;
            }
            return readSuccessful;
        }

        public static bool WriteColour(TorontoDevice device, DeviceControl.Mode mode, Color colour)
        {
            if (device == null)
                return false;

            // Wait 25ms
            Thread.Sleep(25);
            // The payload uses the same R, G, B byte order that ReadColour parses.
            return device.VendorCommandOut(ZALVAZO_COMAND_COLOURS, (ushort)mode, API_COMMAND,
                new byte[] { colour.R, colour.G, colour.B });
        }

        public static bool ResetColours(TorontoDevice device)
        {
            if (device == null)
                return false;

            // Wait 25ms
            Thread.Sleep(25);
            // Reuses the write command byte with API_SAVE, a zero value and no payload.
            return device.VendorCommandOut(ZALVAZO_COMAND_COLOURS, 0, API_SAVE);
        }

        public static bool SaveValuesToEEPROM(TorontoDevice device)
        {
            if (device == null)
                return false;

            // Wait 25ms
            Thread.Sleep(25);
            // The char 'Q' converts implicitly to its ushort code.
            return device.VendorCommandOut(ZALVAZO_COMAND_COLOURS, 'Q', API_UPDATE_EEPROM);
        }
    }
}
