// Stand-in for the editor's control library's colour event arguments.
using System;
using System.Windows.Media;

namespace Zalvazo.WPF_ControlLib
{
    public class ColourEventArgs : EventArgs
    {
        public ColourEventArgs(Color colour)
        {
            Colour = colour;
        }

        public Color Colour { get; private set; }
    }
}
