/*
 * Backs a XAML-defined resource dictionary, compiled at build time and filled when constructed.
 */
using Xamarin.Forms.Xaml;

namespace Sprayer.EstilosDaAplicacao
{

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EstilosImplicitos : Xamarin.Forms.ResourceDictionary
    {
        public EstilosImplicitos()
        {

            // Without this call the dictionary holds none of its XAML entries.
            InitializeComponent();

        }
    }
}
