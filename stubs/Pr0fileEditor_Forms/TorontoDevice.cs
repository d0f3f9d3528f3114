// Stand-in for the keyboard's USB driver: a device that keeps the bytes written under each
// (value, index) and answers a read of the same (value, index) with them.
using System;
using System.Collections.Generic;

namespace Zalvazo.Devices
{
    public class VersionInfo
    {
        public VersionInfo(Version version)
        {
            m_version = version;
        }

        public override string ToString()
        {
            return m_version.Major + "." + m_version.Minor + "." + m_version.Build + "." + m_version.Revision;
        }

        private readonly Version m_version;
    }

    public class TorontoDevice
    {
        public TorontoDevice(string linkName)
        {
            LinkName = linkName;
        }

        public string LinkName { get; private set; }

        /// <summary>
        /// The driver's version is this stand-in's assembly version.
        /// </summary>
        public static VersionInfo GetDriverVersion(string linkName)
        {
            return new VersionInfo(typeof(TorontoDevice).Assembly.GetName().Version);
        }

        public void Close()
        {
            m_closed = true;
        }

        public bool VendorCommandOut(byte request, ushort value, ushort index)
        {
            return VendorCommandOut(request, value, index, new byte[0]);
        }

        public bool VendorCommandOut(byte request, ushort value, ushort index, byte[] data)
        {
            if (m_closed)
            {
                return false;
            }
            m_written[Tuple.Create(value, index)] = (byte[])data.Clone();
            return true;
        }

        /// <summary>
        /// A read of nothing written, or after Close, fails.
        /// </summary>
        public bool VendorCommandIn(byte request, ushort value, ushort index, byte[] buffer)
        {
            byte[] data;
            if (m_closed || !m_written.TryGetValue(Tuple.Create(value, index), out data))
            {
                return false;
            }
            Array.Copy(data, buffer, Math.Min(data.Length, buffer.Length));
            return true;
        }

        private bool m_closed = false;
        private readonly Dictionary<Tuple<ushort, ushort>, byte[]> m_written = new Dictionary<Tuple<ushort, ushort>, byte[]>();
    }
}
