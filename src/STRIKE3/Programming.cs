using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace STRIKE3
{
    public partial class Programming : UserControl
    {
        // data
        private Zalvazo.ProfileControl.CommandSection[] m_sectionList = null;
        private Zalvazo.Devices.TorontoDevice m_device = null;
        private Zalvazo.Branding.Mainstream.Programming m_programmingParent = null;

        // construction
        public Programming()
        {
            // This creates the named controls (w_m1 to w_c5, w_apply and the others) that
            // Initialize and UpdateApplyStatus use.
            InitializeComponent();
        }

        // properties
        public Zalvazo.Branding.Mainstream.Mainstream BrandingParent { get; set; }
        /// <summary>
        /// Write-only. Setting null disables Apply at once, and a device enables it.
        /// </summary>
        public Zalvazo.Devices.TorontoDevice Device
        {
            set
            {
                // store the device
                m_device = value;

                // update apply status
                UpdateApplyStatus();
            }
        }
        public Zalvazo.Branding.Mainstream.Programming ProgrammingParent
        {
            set
            {
                // store the programmingParent
                m_programmingParent = value;
            }
        }

        // misc
        public void Initialize()
        {
            // compile a list of command sections
            m_sectionList = new Zalvazo.ProfileControl.CommandSection[] { w_m1, w_m2, w_m3, w_m4, w_m5, w_m6, w_m7, w_c1, w_c2, w_c3, w_c4, w_c5 };

            // apply localization strings
            ApplyLocalizationStrings();

            // update the apply button status
            UpdateApplyStatus();

            // register combobox changes
            w_modesComboBox.SelectionChanged += new SelectionChangedEventHandler(Event_ModesComboBox_SelectionChanged);

            // register for events
            Zalvazo.ProfileEvents.EventsInstance.Events.NewProfileData.Register(Event_NewProfileData);

            // let the branding parent set up the command sections
            BrandingParent.SetupCommandSection(m_sectionList);

            // update the command sections
            foreach (Zalvazo.ProfileControl.CommandSection section in m_sectionList)
            {
                // initialize the section
                section.Initialize();
            }
        }

        /// <summary>
        /// This reads m_sectionList, which stays null until Initialize runs, so it must only follow
        /// Initialize. Removing a new delegate instance works because delegates compare equal by
        /// target and method.
        /// </summary>
        public void Uninitialize()
        {
            // unregister combobox changes
            w_modesComboBox.SelectionChanged -= new SelectionChangedEventHandler(Event_ModesComboBox_SelectionChanged);

            // unregister for events
            Zalvazo.ProfileEvents.EventsInstance.Events.NewProfileData.Unregister(Event_NewProfileData);

            // update the command sections
            foreach (Zalvazo.ProfileControl.CommandSection section in m_sectionList)
            {
                // uninitialize the section
                section.Uninitialize();
            }
        }

        public void ApplyLocalizationStrings()
        {
            // update strings
            w_apply.Content = Pr0fileEditorForms.Localize.Apply.ToUpper();
            w_reset.Content = Pr0fileEditorForms.Localize.Reset.ToUpper();
        }

        // functions
        private void UpdateApplyStatus()
        {
            // if no device, disable apply buttons
            if (m_device == null)
            {
                w_apply.IsEnabled = false;
            }
            // we have a device, enable apply buttons
            else
            {
                w_apply.IsEnabled = true;
            }
        }

        /// <summary>
        /// Clearing the selection before the items keeps the selection handler from changing
        /// ShiftState while the list is rebuilt, since it returns on a negative index. Selecting
        /// index 0 afterwards fires the handler again, which makes the first listed shift the
        /// active one.
        /// </summary>
        private void UpdateModesComboBox()
        {
            // reset the selected index
            w_modesComboBox.SelectedIndex = -1;

            // clear all pages
            w_modesComboBox.Items.Clear();

            // go through the shift list
            foreach (SaiNode.Base child in Zalvazo.ProfileControl.ProfileParts.Instance.ShiftList)
            {
                // make sure its a shift
                SaiNode.Schema.SD.Shift shiftChild = child as SaiNode.Schema.SD.Shift;
                // Only Shift nodes go into the combo box, so the cast in the selection handler
                // yields a Shift for any non-negative index.
                if (shiftChild != null)
                {
                    // add the item
                    w_modesComboBox.Items.Add(child);
                }
            }

            // select the first mode
            w_modesComboBox.SelectedIndex = 0;
        }

        // events

        // profile data was changed
        private void Event_NewProfileData(Zalvazo.CustomArgs.NewProfileDataArgs args)
        {
            // update the mode combobox
            UpdateModesComboBox();
        }

        // On mode change, set the shiftstate on the Part, so that we change to the appropriate sub tree in the
        // device settings sub document.
        private void Event_ModesComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // make sure the combobox has a selected index
            if (w_modesComboBox.SelectedIndex < 0)
            {
                // abort
                return;
            }

            // change the active shift state
            Zalvazo.ProfileControl.ProfileParts.Instance.ShiftState = w_modesComboBox.SelectedItem as SaiNode.Schema.SD.Shift;
        }

        /// <summary>
        /// Apply being enabled depends only on the device, so a click before ProgrammingParent is
        /// set does nothing.
        /// </summary>
        private void Event_Apply_Click(object sender, RoutedEventArgs e)
        {
            // make sure the programming parent is valid
            if (m_programmingParent == null)
            {
                // abort
                return;
            }

            // now apply
            m_programmingParent.Apply();
        }

        /// <summary>
        /// Reset is never disabled, so it also does nothing until ProgrammingParent is set.
        /// </summary>
        private void Event_Reset_Click(object sender, RoutedEventArgs e)
        {
            // make sure the programming parent is valid
            if (m_programmingParent == null)
            {
                // abort
                return;
            }

            // now reset
            m_programmingParent.Reset();
        }
    }
}
