// Stand-in for the Sentinel SuperPro USB key driver: answers as a machine with no key attached.
namespace Fenmerex.OFV.Services.Plugins.Utils.Misc.SentinelCode
{
    /// <summary>
    /// The driver calls the USB key code makes. The driver itself answers (packet set up), but no
    /// key is found, so nothing can be queried or read.
    /// </summary>
    public static class NativeMethods
    {
        private const int Success = 0;
        private const int UnitNotFound = 3;

        public static int RNBOsproFormatPacket(byte[] packet, ushort packetSize)
        {
            return Success;
        }

        public static int RNBOsproInitialize(byte[] packet)
        {
            return Success;
        }

        public static int RNBOsproSetContactServer(byte[] packet, string serverName)
        {
            return Success;
        }

        public static int RNBOsproFindFirstUnit(byte[] packet, ushort developerId)
        {
            return UnitNotFound;
        }

        public static int RNBOsproQuery(byte[] packet, ushort address, byte[] queryData, byte[] response, ref uint response32, ushort length)
        {
            return UnitNotFound;
        }

        public static int RNBOsproRead(byte[] packet, ushort address, ref ushort data)
        {
            return UnitNotFound;
        }

        public static int RNBOsproReleaseLicense(byte[] packet, ushort address, ref ushort numberOfLicenses)
        {
            return Success;
        }
    }
}
