// Stand-in for the profile editor's update page: it reads a package list, a line a package
// ("vendor,product,type,version"), and reports whether it holds a newer version.
using System;
using System.Net;
using System.Windows.Controls;
using Pr0fileEditorForms;

namespace Zalvazo.Branding.Mainstream
{
    public class UpdateInformationEventArgs : EventArgs
    {
        public UpdateInformationEventArgs(PackageUpdate.PackageType packageType, bool updateAvaiable)
        {
            PackageType = packageType;
            UpdateAvaiable = updateAvaiable;
        }

        public PackageUpdate.PackageType PackageType { get; private set; }
        public bool UpdateAvaiable { get; private set; }
    }

    public class PackageUpdate : UserControl
    {
        public enum PackageType { Software, Driver }

        public event EventHandler<UpdateInformationEventArgs> UpdateInformation;

        public void Initialize()
        {
            ApplyLocalizationStrings();
        }

        public void Uninitialize()
        {
        }

        public void ApplyLocalizationStrings()
        {
            Content = Localize.Update.ToUpper();
        }

        /// <summary>
        /// Reports no update when the list can't be read.
        /// </summary>
        public void CheckForUpdatedPackage(string url, uint vendor, uint product, Version version, PackageType type)
        {
            var client = new WebClient();
            client.DownloadStringCompleted += (sender, e) =>
            {
                bool updateAvaiable = e.Error == null && !e.Cancelled && ListsNewerPackage(e.Result, vendor, product, version, type);
                UpdateInformation?.Invoke(this, new UpdateInformationEventArgs(type, updateAvaiable));
                client.Dispose();
            };
            client.DownloadStringAsync(new Uri(url));
        }

        private static bool ListsNewerPackage(string packageList, uint vendor, uint product, Version version, PackageType type)
        {
            foreach (string line in packageList.Split('\n'))
            {
                string[] fields = line.Split(',');
                uint listedVendor;
                uint listedProduct;
                PackageType listedType;
                Version listedVersion;
                if (fields.Length == 4
                    && uint.TryParse(fields[0].Trim(), out listedVendor) && listedVendor == vendor
                    && uint.TryParse(fields[1].Trim(), out listedProduct) && listedProduct == product
                    && Enum.TryParse(fields[2].Trim(), true, out listedType) && listedType == type
                    && Version.TryParse(fields[3].Trim(), out listedVersion) && listedVersion > version)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
