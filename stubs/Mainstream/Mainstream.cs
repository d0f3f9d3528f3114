// Stand-in for the profile editor's branding view: a tab control that houses a device's pages.
using System;
using System.Windows;
using System.Windows.Controls;
using Zalvazo.Interfaces;
using Zalvazo.ProfileControl;

namespace Zalvazo.Branding.Mainstream
{
    public class Mainstream : UserControl, IApplicationView
    {
        public enum SectionIndex { Programming, Settings, Support, Update }

        public Mainstream()
        {
            Content = m_tabControl;
            Loaded += this.Event_Loaded;
            Unloaded += this.Event_Unloaded;
        }

        public event EventHandler ViewInitialized;
        public event EventHandler ViewUninitialized;

        /// <summary>
        /// The page stands at its section's place among the pages added so far.
        /// </summary>
        public TabItem AddPage(SectionIndex section)
        {
            var page = new TabItem();
            m_tabControl.Items.Insert(Math.Min((int)section, m_tabControl.Items.Count), page);
            return page;
        }

        /// <summary>
        /// The editor's command sections take no branding of their own in this stand-in.
        /// </summary>
        public void SetupCommandSection(CommandSection[] sections)
        {
        }

        private void Event_Loaded(object sender, RoutedEventArgs e)
        {
            ViewInitialized?.Invoke(this, EventArgs.Empty);
        }

        private void Event_Unloaded(object sender, RoutedEventArgs e)
        {
            ViewUninitialized?.Invoke(this, EventArgs.Empty);
        }

        private readonly TabControl m_tabControl = new TabControl();
    }
}
