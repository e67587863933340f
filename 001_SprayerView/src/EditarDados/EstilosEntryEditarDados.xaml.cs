/*
 * Resource dictionary whose entries come from its XAML, compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Sprayer.View.EditarDados {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EstilosEntryEditarDados : ResourceDictionary {
        public EstilosEntryEditarDados() {
            // Loads the XAML-declared resources; without this call the dictionary stays empty.
            InitializeComponent();
        }
    }
}
