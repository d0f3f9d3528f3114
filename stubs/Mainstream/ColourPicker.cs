// Stand-in for the profile editor's colour picker: red, green and blue sliders, and buttons that
// apply the colour or cancel.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Pr0fileEditorForms;
using Zalvazo.WPF_ControlLib;

namespace Zalvazo.Branding.Mainstream
{
    public class ColourPicker : UserControl
    {
        public ColourPicker()
        {
            var apply = new Button { Content = Localize.Apply.ToUpper() };
            apply.Click += this.Event_Apply_Click;
            var cancel = new Button { Content = "CANCEL" };
            cancel.Click += this.Event_Cancel_Click;

            var panel = new StackPanel { MinWidth = 256, Background = Brushes.White };
            foreach (UIElement element in new UIElement[] { m_red, m_green, m_blue, apply, cancel })
            {
                panel.Children.Add(element);
            }
            Content = panel;
        }

        public event EventHandler<ColourEventArgs> Apply;
        public event EventHandler Cancel;

        public Color InitialColour
        {
            set
            {
                m_red.Value = value.R;
                m_green.Value = value.G;
                m_blue.Value = value.B;
            }
        }

        private void Event_Apply_Click(object sender, RoutedEventArgs e)
        {
            Apply?.Invoke(this, new ColourEventArgs(Color.FromRgb((byte)m_red.Value, (byte)m_green.Value, (byte)m_blue.Value)));
        }

        private void Event_Cancel_Click(object sender, RoutedEventArgs e)
        {
            Cancel?.Invoke(this, EventArgs.Empty);
        }

        private readonly Slider m_red = new Slider { Maximum = 255, IsSnapToTickEnabled = true, Foreground = Brushes.Red };
        private readonly Slider m_green = new Slider { Maximum = 255, IsSnapToTickEnabled = true, Foreground = Brushes.Green };
        private readonly Slider m_blue = new Slider { Maximum = 255, IsSnapToTickEnabled = true, Foreground = Brushes.Blue };
    }
}
