// Stand-in for the profile editor's device seeds: the devices it knows, and the one plugged in.
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;

namespace Zalvazo.DeviceSeeds
{
    public class Seed
    {
        public string Name { get; set; }
        public uint VendorId { get; set; }
        public uint ProductId { get; set; }
        public string LinkName { get; set; }
    }

    public class Seeds
    {
        public static readonly Seeds Instance = new Seeds();

        /// <summary>
        /// Reads a seed such as &lt;Seed Name="..." VendorId="..." ProductId="..."/&gt; and keeps it.
        /// </summary>
        public void AddSeed(byte[] seed)
        {
            XElement element = XElement.Load(new MemoryStream(seed));
            m_seeds.Add(new Seed
            {
                Name = (string)element.Attribute("Name"),
                VendorId = (uint)element.Attribute("VendorId"),
                ProductId = (uint)element.Attribute("ProductId")
            });
        }

        public bool CurSeedPluggedIn
        {
            get
            {
                return PluggedInSeed != null;
            }
        }

        public Seed PluggedInSeed { get; private set; }

        //
        // The editor's side.
        //

        /// <summary>
        /// A device whose ids match no added seed plugs nothing in.
        /// </summary>
        public void DeviceArrived(uint vendorId, uint productId, string linkName)
        {
            foreach (Seed seed in m_seeds)
            {
                if (seed.VendorId == vendorId && seed.ProductId == productId)
                {
                    seed.LinkName = linkName;
                    PluggedInSeed = seed;
                }
            }
        }

        public void DeviceRemoved()
        {
            PluggedInSeed = null;
        }

        private readonly List<Seed> m_seeds = new List<Seed>();
    }
}
