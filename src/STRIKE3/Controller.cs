/*
 * Builds and runs the STRIKE3 controller's application view: a branded host with Programming,
 * Settings, Support and Update pages, each page's content created here and kept in fields. Nothing
 * is initialized until the host raises ViewInitialized. That handler subscribes to the shared
 * language and device events, initializes every section and opens the plugged-in device through
 * UpdateDevice. UpdateDevice hands the same TorontoDevice (or null) to the pages and then runs the
 * software and driver update checks. Update replies arrive through Event_UpdateInformation, which
 * shows the Update tab only while an update is reported. ViewUninitialized reverses all of this
 * and closes the device.
 */
using System;
using System.Windows;
using System.Reflection;
using Zalvazo;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using Zalvazo.Interfaces;
using System.IO;
using Zalvazo.CustomArgs;
using Zalvazo.DeviceSeeds;
using Branding = Zalvazo.Branding.Mainstream;
using Zalvazo.Devices;
using Pr0fileEditorForms;

namespace STRIKE3
{
    public class Controller : IProfileDevice, IControllerDllContainsSeed
    {
        public Controller()
        {
        }

        //
        // IProfileDevice implementation.
        //

        public void InstallSeed()
        {
            // Registers the embedded seed with the shared Seeds singleton, whose plugged-in state
            // UpdateDevice later reads.
            Seeds.Instance.AddSeed(Properties.Resources.STRIKE3_Seed);
        }

        public ReadOnlyCollection<IProfileView> Views()
        {
            return null;
        }

        public ReadOnlyCollection<IProfileView> Views(string skinId)
        {
            return null;
        }

        /// <summary>
        /// Each call builds a new host and overwrites every page field, so later handlers work on
        /// the pages from the most recent call.
        /// </summary>
        public IApplicationView ApplicationView(string skinId)
        {
            // Make sure we have a controller profile directory.
            CheckAndCreateControlerProfileDirectory();

            // Create our mainstream branding object that will house all the views.
            var mainstream = new Branding.Mainstream();
            // Only the handlers are attached here. Section initialization and opening the device
            // wait until the host raises ViewInitialized.
            mainstream.ViewInitialized += this.Event_ViewInitialized;
            mainstream.ViewUninitialized += this.Event_ViewUninitialized;

            // Programming branding.
            m_programmingTab = mainstream.AddPage(Branding.Mainstream.SectionIndex.Programming);

            // Create programming.
            m_programming = new Branding.Programming();
            // The directory was created just above, so it exists by the time it becomes the
            // profile root.
            m_programming.SetTheProfileRootDirectory(ControllerProfileDirectory);

            // Create our view.
            m_strikeProgramming = new Programming();
            // The device-specific page and the branding Programming page reference each other: the
            // child gets both parents here, and the parent gets the child as
            // DeviceProgrammingSection below.
            m_strikeProgramming.BrandingParent = mainstream;
            m_strikeProgramming.ProgrammingParent = m_programming;

            // Set programming variables.
            m_programming.DeviceProgrammingSection = m_strikeProgramming;
            // The default profile comes from embedded resources, and the links file sits inside
            // the controller profile directory.
            m_programming.DefaultProfile = Properties.Resources.STRIKE3_Default;
            m_programming.ProfileLinksFilename = ProfileLinksFilename;
            m_programming.CommandEditor.EnableAdvancedEditor = true;

            // Attach view to tabpage.
            m_programmingTab.Content = m_programming;

            // Create and attach view to settings tab.
            m_settingsTab = mainstream.AddPage(Branding.Mainstream.SectionIndex.Settings);
            m_settings = new Settings();
            m_settingsTab.Content = m_settings;

            // Create and attach view to support tab.
            m_supportTab = mainstream.AddPage(Branding.Mainstream.SectionIndex.Support);
            m_support = new Support();
            m_supportTab.Content = m_support;

            // Update tab.
            m_updateTab = mainstream.AddPage(Branding.Mainstream.SectionIndex.Update);
            m_update = new Branding.PackageUpdate();
            m_updateTab.Content = m_update;
            // The tab starts hidden. Event_UpdateInformation makes it visible once a software or
            // driver update is reported.
            m_updateTab.Visibility = System.Windows.Visibility.Collapsed;
            m_update.UpdateInformation += this.Event_UpdateInformation;

            // Apply localization.
            ApplyLocalizationStrings();

            return mainstream;
        }

        //
        // Internal methods.
        //

        private void ApplyLocalizationStrings()
        {
            // All four tab fields are dereferenced, so this only works after ApplicationView has
            // added every page. Event_LanguagedChanged reruns it.
            m_programmingTab.Header = Localize.Programming.ToUpper();
            m_settingsTab.Header = Localize.Settings.ToUpper();
            m_supportTab.Header = Localize.Support.ToUpper();
            m_updateTab.Header = Localize.Update.ToUpper();
        }

        /// <summary>
        /// Directory.CreateDirectory also creates any missing parent folders of the path.
        /// </summary>
        private void CheckAndCreateControlerProfileDirectory()
        {
            // S.T.R.I.K.E. 3 specific check. Create directory if it does not already exist.
            if (!Directory.Exists(ControllerProfileDirectory))
            {
                Directory.CreateDirectory(ControllerProfileDirectory);
            }
        }

        /// <summary>
        /// Issues two checks against the same update list and identifiers: one for the software
        /// package and one for the driver package.
        /// </summary>
        private void CheckForUpdates()
        {
            // Check for software and driver updates.
            Version driverVersion;
            // The software version is read from the calling assembly's name.
            Version softwareVersion = Assembly.GetCallingAssembly().GetName().Version;
            m_update.CheckForUpdatedPackage(PackageUpdateUrl, SoftwareVendor, SoftwareProduct, softwareVersion, Branding.PackageUpdate.PackageType.Software);

            if (m_device != null)
            {
                // The driver version is passed through its text form, so that text must be
                // something the Version constructor accepts.
                driverVersion = new Version(TorontoDevice.GetDriverVersion(m_device.LinkName).ToString());
            }
            else
            {
                driverVersion = new Version(0, 0, 0, 0);
            }
            m_update.CheckForUpdatedPackage(PackageUpdateUrl, SoftwareVendor, SoftwareProduct, driverVersion, Branding.PackageUpdate.PackageType.Driver);
        }

        //
        // Event handlers.
        //

        private void Event_ViewInitialized(object sender, EventArgs e)
        {
            // Set up events.
            Zalvazo.ProfileEvents.EventsInstance.Events.LanguageChanged.Register(Event_LanguagedChanged);
            // These subscriptions are on a shared event hub and are removed in
            // Event_ViewUninitialized, so each view lifetime registers them once.
            Zalvazo.ProfileEvents.EventsInstance.Events.DeviceChanged.Register(Event_DeviceChanged);

            // Initialize sections.
            m_programming.Initialize();
            // The sections are initialized before UpdateDevice below, so the pages are ready when
            // they receive the device.
            m_strikeProgramming.Initialize();
            m_settings.Initialize();
            m_support.Initialize();
            m_update.Initialize();

            // Open a device that is plugged in, hand it to the pages and check for updates.
            UpdateDevice();
        }

        private void Event_ViewUninitialized(object sender, EventArgs e)
        {
            // Remove events.
            Zalvazo.ProfileEvents.EventsInstance.Events.LanguageChanged.Unregister(Event_LanguagedChanged);
            Zalvazo.ProfileEvents.EventsInstance.Events.DeviceChanged.Unregister(Event_DeviceChanged);

            // Uninitialize sections.
            m_programming.Uninitialize();
            m_strikeProgramming.Uninitialize();
            m_settings.Uninitialize();
            m_support.Uninitialize();
            m_update.Uninitialize();

            // Close the device; Event_ViewInitialized opens it again.
            if (m_device != null)
            {
                // Clearing the field makes the next UpdateDevice see no device. If a device is
                // still plugged in, it opens a new one and forces a refresh.
                m_device.Close();
                m_device = null;
            }
        }

        /// <summary>
        /// Keeps m_device in step with the seed reported as plugged in. Pages are refreshed and
        /// updates checked only when the device changes. Example: a second DeviceChanged for the
        /// same link name, even one differing only in letter case, changes nothing, while a
        /// different link name closes the old device and opens a new one.
        /// </summary>
        void UpdateDevice()
        {
            bool forceUpdate = false;

            // Update device.
            if (Seeds.Instance.CurSeedPluggedIn)
            {
                try
                {
                    if (m_device == null)
                    {
                        // We have a device
                        m_device = new TorontoDevice(Seeds.Instance.PluggedInSeed.LinkName);

                        // Update device information the first time a device is plugged in - regardless of device number.
                        forceUpdate = true;
                    }
                    else if (string.Compare(m_device.LinkName, Seeds.Instance.PluggedInSeed.LinkName, true, System.Globalization.CultureInfo.InvariantCulture) != 0)
                    {
                        // Update with device information and controller specific view.
                        m_device.Close();
                        // The link names are compared case-insensitively with the invariant
                        // culture, so only a real name change reopens the device.
                        m_device = new TorontoDevice(Seeds.Instance.PluggedInSeed.LinkName);
                        forceUpdate = true;
                    }
                }
                catch
                {
                    // If opening fails, the pages are still refreshed, but with no device.
                    forceUpdate = true;
                    m_device = null;
                }
            }
            else
            {
                // While nothing is plugged in, every DeviceChanged again hands null to the pages
                // and reruns both update checks.
                if (m_device != null)
                {
                    m_device.Close();
                }
                m_device = null;
                forceUpdate = true;
            }

            // Update pages and file transfer.
            if (forceUpdate)
            {
                // All three pages share one device instance. The Settings setter immediately
                // rereads the colours from it.
                m_settings.Device = m_device;
                m_strikeProgramming.Device = m_device;
                m_programming.Device = m_device;
                CheckForUpdates();
            }
        }

        /// <summary>
        /// Relabels this controller's tabs and then each section that exposes localization.
        /// </summary>
        private void Event_LanguagedChanged(NoArgs args)
        {
            ApplyLocalizationStrings();
            m_settings.ApplyLocalizationStrings();
            m_strikeProgramming.ApplyLocalizationStrings();
            m_support.ApplyLocalizationStrings();
            m_update.ApplyLocalizationStrings();
        }

        private void Event_DeviceChanged(DeviceChangedArgs args)
        {
            // Update the data.
            UpdateDevice();
        }

        /// <summary>
        /// Each reply overwrites only the flag for its own package type, so a software reply never
        /// clears an earlier driver result.
        /// </summary>
        private void Event_UpdateInformation(object sender, Branding.UpdateInformationEventArgs e)
        {
            switch (e.PackageType)
            {
                case Branding.PackageUpdate.PackageType.Software:
                    m_softwareUpdateFound = e.UpdateAvaiable;
                    break;
                case Branding.PackageUpdate.PackageType.Driver:
                    m_driverUpdateFound = e.UpdateAvaiable;
                    break;
            }
            // Example: software reports an update and driver reports none, so the flags are true
            // and false and the tab is shown. It collapses only once both flags are false.
            if (m_driverUpdateFound || m_softwareUpdateFound)
            {
                m_updateTab.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                m_updateTab.Visibility = System.Windows.Visibility.Collapsed;
            }
        }

        //
        // Members.
        //

        // Constants.
        private const uint SoftwareVendor = 1848;
        /// <summary>
        /// These identifiers are passed unchanged to both update checks.
        /// </summary>
        private const uint SoftwareProduct = 4370;
        /// <summary>
        /// Folder paths are built with a backslash separator beneath the root from Folders.
        /// </summary>
        private static readonly string ControllerProfileDirectory = Folders.GalraZoRoot + "\\S.T.R.I.K.E.3";
        private static readonly string ProfileLinksFilename = ControllerProfileDirectory + "\\ProgramLinks.xml";
        private static readonly string PackageUpdateUrl = "http://updates.vendor.example/downloads/updates/Packages.txt";

        // Private members.
        TorontoDevice m_device = null;
        TabItem m_programmingTab = null;
        TabItem m_settingsTab = null;
        TabItem m_supportTab = null;
        TabItem m_updateTab = null;
        Branding.Programming m_programming = null;
        Programming m_strikeProgramming = null;
        Settings m_settings = null;
        Support m_support = null;
        Branding.PackageUpdate m_update = null;
        /// <summary>
        /// These flags hold the latest result per package type for the whole lifetime of the
        /// controller.
        /// </summary>
        private bool m_driverUpdateFound = false;
        private bool m_softwareUpdateFound = false;
    }
}
