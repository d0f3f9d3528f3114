// Stand-in for the profile editor's programming view: it loads the default profile, shows the
// device's programming section and writes the profile into the profile root directory.
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using Zalvazo.CustomArgs;
using Zalvazo.Devices;
using Zalvazo.ProfileControl;
using Zalvazo.ProfileEvents;

namespace Zalvazo.Branding.Mainstream
{
    public class CommandEditor
    {
        public bool EnableAdvancedEditor { get; set; }
    }

    public class Programming : UserControl
    {
        public UIElement DeviceProgrammingSection
        {
            set
            {
                Content = value;
            }
        }

        public byte[] DefaultProfile { get; set; }
        public string ProfileLinksFilename { get; set; }
        public CommandEditor CommandEditor { get; } = new CommandEditor();
        public TorontoDevice Device { get; set; }

        public void SetTheProfileRootDirectory(string directory)
        {
            m_profileRootDirectory = directory;
        }

        /// <summary>
        /// The profile loads once the view's sections have all initialized and registered for
        /// NewProfileData.
        /// </summary>
        public void Initialize()
        {
            Dispatcher.BeginInvoke(new Action(Reset));
        }

        public void Uninitialize()
        {
        }

        public void Reset()
        {
            ProfileParts.Instance.Load(DefaultProfile);
            EventsInstance.Events.NewProfileData.Raise(new NewProfileDataArgs());
        }

        public void Apply()
        {
            ProfileParts.Instance.Save(Path.Combine(m_profileRootDirectory, "Profile.xml"));
        }

        private string m_profileRootDirectory = null;
    }
}
