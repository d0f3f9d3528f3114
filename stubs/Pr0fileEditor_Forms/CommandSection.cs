// Stand-in for the profile editor's command section, which edits one key's command. The editor's
// command editing is not rebuilt here, so the section has nothing to set up or take down.
using System.Windows.Controls;

namespace Zalvazo.ProfileControl
{
    public class CommandSection : ContentControl
    {
        public void Initialize()
        {
        }

        public void Uninitialize()
        {
        }
    }
}
