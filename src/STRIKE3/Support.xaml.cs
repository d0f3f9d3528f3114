/*
 * On Initialize, sets the page's title label to the localized Support string in upper case, and it
 * can be called again to reapply that string; Uninitialize does nothing.
 */
using Pr0fileEditorForms;

namespace STRIKE3
{
    /// <summary>
    /// Interaction logic for Support.xaml
    /// </summary>
    public partial class Support
    {
        public Support()
        {
            InitializeComponent();
        }

        public void ApplyLocalizationStrings()
        {
            w_title.Content = Localize.Support.ToUpper();
        }

        public void Initialize()
        {
            ApplyLocalizationStrings();
        }

        public void Uninitialize()
        {
        }
    }
}
