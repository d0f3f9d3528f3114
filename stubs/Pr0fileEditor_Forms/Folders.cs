// Stand-in for the profile editor's folders: its profile root, under the user's documents.
using System;
using System.IO;

namespace Zalvazo
{
    public static class Folders
    {
        public static readonly string GalraZoRoot = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "GalraZo");
    }
}
