/*
 * Backs the STRIKE3 settings page, where the user edits one backlight colour for each of three
 * modes. When a device is assigned, all three colours are read from it into the swatches. The
 * colour picker changes only the on-screen swatch. Apply writes the three colours to the device in
 * order and saves them to EEPROM, and Reset restores the defaults and reads them back. The current
 * mode decides which swatch colour is previewed on the two backlight shapes.
 */
using System;
using System.Threading;
using Zalvazo.Devices;
using Zalvazo.Interfaces;
using Zalvazo.WPF_ControlLib;
using System.Windows;
using System.Windows.Media;
using Pr0fileEditorForms;
using DeviceControl = Zalvazo.Device.STRIKE3.DeviceControl;

namespace STRIKE3
{
    /// <summary>
    /// Interaction logic for Settings.xaml
    /// </summary>
    public partial class Settings
    {
        public Settings()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The property is write-only. Assigning it, including assigning null, refreshes the page
        /// at once.
        /// </summary>
        public TorontoDevice Device
        {
            set
            {
                m_device = value;
                UpdateUiWithDeviceData();
            }
        }

        private TorontoDevice m_device = null;

        /// <summary>
        /// Setting the mode also repaints the preview from that mode's swatch. Any value other than
        /// Two or Three falls back to the mode 1 swatch.
        /// </summary>
        private DeviceControl.Mode CurrentMode
        {
            get
            {
                return m_currentMode;
            }
            set
            {
                m_currentMode = value;

                switch (m_currentMode)
                {
                    case DeviceControl.Mode.Two:
                        BacklightColour = w_mode2Colour.Colour;
                        break;
                    case DeviceControl.Mode.Three:
                        BacklightColour = w_mode3Colour.Colour;
                        break;
                    default:
                        BacklightColour = w_mode1Colour.Colour;
                        break;
                }
            }
        }
        DeviceControl.Mode m_currentMode = DeviceControl.Mode.One;

        /// <summary>
        /// Each shape gets its own new brush.
        /// </summary>
        private Color BacklightColour
        {
            set
            {
                w_backlight1.Fill = new SolidColorBrush(value);
                w_backlight2.Fill = new SolidColorBrush(value);
            }
        }

        public void ApplyLocalizationStrings()
        {
            w_reset.Content = Localize.Reset.ToUpper();
            w_apply.Content = Localize.Apply.ToUpper();
            w_mode1Label.Content = Localize.Mode.ToUpper() + " 1";
            w_mode2Label.Content = Localize.Mode.ToUpper() + " 2";
            w_mode3Label.Content = Localize.Mode.ToUpper() + " 3";
        }

        /// <summary>
        /// Pair each call with Uninitialize. Calling this twice in a row would attach the picker
        /// handlers twice.
        /// </summary>
        public void Initialize()
        {
            ApplyLocalizationStrings();

            w_colourPicker.Apply += Event_ColourPicker_Apply;
            w_colourPicker.Cancel += Event_ColourPicker_Cancel;
        }

        public void Uninitialize()
        {
            w_colourPicker.Apply -= Event_ColourPicker_Apply;
            w_colourPicker.Cancel -= Event_ColourPicker_Cancel;
        }

        //
        // Internal methods.
        //

        private void UpdateUiWithDeviceData()
        {
            // With no device, the buttons are disabled and the swatches keep their last colours.
            if (m_device == null)
            {
                w_buttonGrid.IsEnabled = false;
                return;
            }

            // Make sure we are enabled.
            w_buttonGrid.IsEnabled = true;

            // Update every colour.
            Color itemColour;

            // Each mode is read on its own. A failed read leaves only that swatch unchanged.
            if (DeviceControl.ReadColour(m_device, DeviceControl.Mode.One, out itemColour))
            {
                SetUiModeColour(DeviceControl.Mode.One, itemColour);
            }
            if (DeviceControl.ReadColour(m_device, DeviceControl.Mode.Two, out itemColour))
            {
                SetUiModeColour(DeviceControl.Mode.Two, itemColour);
            }
            if (DeviceControl.ReadColour(m_device, DeviceControl.Mode.Three, out itemColour))
            {
                SetUiModeColour(DeviceControl.Mode.Three, itemColour);
            }
        }

        /// <summary>
        /// The mode-to-swatch mapping here matches CurrentMode's, with mode 1 as the fallback.
        /// </summary>
        void SetUiModeColour(DeviceControl.Mode mode, Color colour)
        {
            switch (mode)
            {
                case DeviceControl.Mode.Two:
                    w_mode2Colour.Colour = colour;
                    break;
                case DeviceControl.Mode.Three:
                    w_mode3Colour.Colour = colour;
                    break;
                default:
                    w_mode1Colour.Colour = colour;
                    break;
            }

            // The preview changes only if the edited mode is the one currently shown.
            if (CurrentMode == mode)
            {
                BacklightColour = colour;
            }
        }

        //
        // Event handlers.
        //

        private void Event_Apply_Click(object sender, RoutedEventArgs e)
        {
            // Write every colour
            bool writeSucceeded = DeviceControl.WriteColour(m_device, DeviceControl.Mode.One, w_mode1Colour.Colour);
            // The writes stop at the first failure, and EEPROM is saved only when all three
            // succeed. Example: if mode 2 fails, mode 3 is not written and nothing is saved.
            if (writeSucceeded)
            {
                writeSucceeded = DeviceControl.WriteColour(m_device, DeviceControl.Mode.Two, w_mode2Colour.Colour);
            }
            if (writeSucceeded)
            {
                writeSucceeded = DeviceControl.WriteColour(m_device, DeviceControl.Mode.Three, w_mode3Colour.Colour);
            }
            if (writeSucceeded)
            {
                // Save the colours to EEPROM.
                DeviceControl.SaveValuesToEEPROM(m_device);
            }
        }

        private void Event_Reset_Click(object sender, RoutedEventArgs e)
        {
            // After a successful reset, the page waits briefly and then reads the restored
            // defaults back from the device.
            if (DeviceControl.ResetColours(m_device))
            {
                // Sleep for a short while after reset.
                Thread.Sleep(50);

                // Simply update UI with the values we read from EEPROM because the defaults were restored.
                UpdateUiWithDeviceData();
            }
        }

        /// <summary>
        /// Selects the mode, which updates the preview, then opens the picker starting from that
        /// mode's current swatch.
        /// </summary>
        private void Event_Mode1_Click(object sender, EventArgs e)
        {
            CurrentMode = DeviceControl.Mode.One;
            w_colourPicker.InitialColour = w_mode1Colour.Colour;
            ShowColourPicker_BeginStoryboard.Storyboard.Begin();
        }

        private void Event_Mode2_Click(object sender, EventArgs e)
        {
            CurrentMode = DeviceControl.Mode.Two;
            w_colourPicker.InitialColour = w_mode2Colour.Colour;
            ShowColourPicker_BeginStoryboard.Storyboard.Begin();
        }

        private void Event_Mode3_Click(object sender, EventArgs e)
        {
            CurrentMode = DeviceControl.Mode.Three;
            w_colourPicker.InitialColour = w_mode3Colour.Colour;
            ShowColourPicker_BeginStoryboard.Storyboard.Begin();
        }

        private void Event_ColourPicker_Cancel(object sender, EventArgs e)
        {
            HideColourPicker_BeginStoryboard.Storyboard.Begin();
        }

        /// <summary>
        /// Only the swatch changes here. The device is not written until the Apply button is
        /// clicked.
        /// </summary>
        private void Event_ColourPicker_Apply(object sender, ColourEventArgs e)
        {
            // Simply set the colour.
            SetUiModeColour(CurrentMode, e.Colour);
            HideColourPicker_BeginStoryboard.Storyboard.Begin();
        }

        /// <summary>
        /// Hovering a colour bar previews its colour. Senders that are not ColourBarButton are
        /// ignored.
        /// </summary>
        private void Event_ColourBar_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            var bar = sender as Zalvazo.Branding.Mainstream.ColourBarButton;
            if (bar == null)
            {
                return;
            }

            BacklightColour = bar.Colour;
        }
    }
}
