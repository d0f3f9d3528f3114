// Stand-in for the profile editor's events: handlers register, and the editor raises each event.
using System;
using System.Collections.Generic;
using Zalvazo.CustomArgs;

namespace Zalvazo.ProfileEvents
{
    public static class EventsInstance
    {
        public static readonly Events Events = new Events();
    }

    public class Events
    {
        public readonly ProfileEvent<NoArgs> LanguageChanged = new ProfileEvent<NoArgs>();
        public readonly ProfileEvent<DeviceChangedArgs> DeviceChanged = new ProfileEvent<DeviceChangedArgs>();
        public readonly ProfileEvent<NewProfileDataArgs> NewProfileData = new ProfileEvent<NewProfileDataArgs>();
    }

    public class ProfileEvent<T>
    {
        public void Register(Action<T> handler)
        {
            m_handlers.Add(handler);
        }

        public void Unregister(Action<T> handler)
        {
            m_handlers.Remove(handler);
        }

        public void Raise(T args)
        {
            // A handler may unregister itself while the event is raised.
            foreach (Action<T> handler in m_handlers.ToArray())
            {
                handler(args);
            }
        }

        private readonly List<Action<T>> m_handlers = new List<Action<T>>();
    }
}
