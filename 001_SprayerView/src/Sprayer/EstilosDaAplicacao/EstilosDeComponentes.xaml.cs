/*
 * Code-behind for a resource dictionary whose XAML is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Sprayer.EstilosDaAplicacao
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EstilosDeComponentes : ResourceDictionary
    {
        public EstilosDeComponentes()
        {
            // Loads the compiled XAML entries; without this call the dictionary stays empty.
            InitializeComponent();
        }
    }
}
