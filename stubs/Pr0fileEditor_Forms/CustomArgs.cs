// Stand-in for the arguments of the profile editor's events.
namespace Zalvazo.CustomArgs
{
    public class NoArgs
    {
    }

    public class DeviceChangedArgs
    {
    }

    public class NewProfileDataArgs
    {
    }
}
