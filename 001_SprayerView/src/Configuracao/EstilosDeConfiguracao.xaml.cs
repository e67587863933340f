/*
 * Resource dictionary filled from its paired XAML, compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Sprayer.View.Configuracao
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EstilosDeConfiguracao : ResourceDictionary
    {
        public EstilosDeConfiguracao()
        {
            // Loads the XAML-defined resources; without this call the dictionary stays empty.
            InitializeComponent();
        }
    }
}
