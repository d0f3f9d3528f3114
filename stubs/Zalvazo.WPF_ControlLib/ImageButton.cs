// Stand-in for the editor's control library's image button: a plain button.
using System.Windows.Controls;

namespace Zalvazo.WPF_ControlLib
{
    public class ImageButton : Button
    {
    }
}
