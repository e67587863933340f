/*
 * Resource dictionary compiled from XAML; constructing it loads the resources its markup declares.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Sprayer.View.Teste
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EstilosDeTeste : ResourceDictionary
    {
        public EstilosDeTeste()
        {
            // Without this call the dictionary stays empty.
            InitializeComponent();
        }
    }
}
