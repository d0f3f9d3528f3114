// Stand-in for the profile editor's plug-in interfaces, which a device plug-in implements.
using System.Collections.ObjectModel;

namespace Zalvazo.Interfaces
{
    public interface IProfileView
    {
    }

    public interface IApplicationView
    {
    }

    public interface IProfileDevice
    {
        ReadOnlyCollection<IProfileView> Views();
        ReadOnlyCollection<IProfileView> Views(string skinId);
        IApplicationView ApplicationView(string skinId);
    }

    public interface IControllerDllContainsSeed
    {
        void InstallSeed();
    }
}
