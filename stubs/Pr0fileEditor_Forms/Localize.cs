// Stand-in for the profile editor's localized strings: the English words the plug-in shows.
namespace Pr0fileEditorForms
{
    public static class Localize
    {
        public static string Apply { get; set; } = "Apply";
        public static string Reset { get; set; } = "Reset";
        public static string Mode { get; set; } = "Mode";
        public static string Programming { get; set; } = "Programming";
        public static string Settings { get; set; } = "Settings";
        public static string Support { get; set; } = "Support";
        public static string Update { get; set; } = "Update";
    }
}
