// The start: does the profile editor's part, and no more. It loads the plug-in's view into a
// window and plugs in the keyboard once the view has been initialized.
using System;
using System.Windows;
using Zalvazo.CustomArgs;
using Zalvazo.DeviceSeeds;
using Zalvazo.ProfileEvents;
using Branding = Zalvazo.Branding.Mainstream;

namespace Host
{
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            var controller = new STRIKE3.Controller();
            controller.InstallSeed();
            var view = (Branding.Mainstream)controller.ApplicationView("");

            // The controller registers for DeviceChanged in its own ViewInitialized handler, which
            // runs before this one.
            view.ViewInitialized += Event_ViewInitialized;

            new Application().Run(new Window { Title = "S.T.R.I.K.E.3", Content = view });
        }

        private static void Event_ViewInitialized(object sender, EventArgs e)
        {
            // Plug in the keyboard (vendor 1848, product 4370).
            Seeds.Instance.DeviceArrived(1848, 4370, "STRIKE3#1");
            EventsInstance.Events.DeviceChanged.Raise(new DeviceChangedArgs());
        }
    }
}
