// Stand-in for the profile editor's profile nodes: a node named in the profile, and its shifts.
namespace SaiNode
{
    public class Base
    {
        public string Name { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }
}

namespace SaiNode.Schema.SD
{
    public class Shift : SaiNode.Base
    {
    }
}
