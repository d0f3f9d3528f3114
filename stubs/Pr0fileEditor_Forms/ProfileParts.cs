// Stand-in for the profile editor's loaded profile: its shift nodes and the active shift.
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using SaiNode.Schema.SD;

namespace Zalvazo.ProfileControl
{
    public class ProfileParts
    {
        public static readonly ProfileParts Instance = new ProfileParts();

        public List<SaiNode.Base> ShiftList { get; } = new List<SaiNode.Base>();

        public Shift ShiftState { get; set; }

        /// <summary>
        /// Loads a profile and lists its Shift elements, each named by its Name attribute.
        /// </summary>
        public void Load(byte[] profile)
        {
            m_profile = XDocument.Load(new MemoryStream(profile));
            ShiftList.Clear();
            foreach (XElement shift in m_profile.Descendants("Shift"))
            {
                ShiftList.Add(new Shift { Name = (string)shift.Attribute("Name") });
            }
        }

        public void Save(string filename)
        {
            m_profile.Save(filename);
        }

        private XDocument m_profile = null;
    }
}
