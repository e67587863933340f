/*
 * A resource dictionary whose entries come from XAML compiled into the assembly.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Sprayer.View
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EstilosDoRoot : ResourceDictionary
    {
        public EstilosDoRoot()
        {
            // Fills the dictionary from its paired XAML markup.
            InitializeComponent();
        }
    }
}
