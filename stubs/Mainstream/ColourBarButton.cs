// Stand-in for the profile editor's colour bar: a button filled with its colour.
using System.Windows.Controls;
using System.Windows.Media;

namespace Zalvazo.Branding.Mainstream
{
    public class ColourBarButton : Button
    {
        public ColourBarButton()
        {
            MinHeight = 24;
        }

        public Color Colour
        {
            get
            {
                return m_colour;
            }
            set
            {
                m_colour = value;
                Background = new SolidColorBrush(value);
            }
        }

        private Color m_colour;
    }
}
