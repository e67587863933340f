/*
 * Backs a compiled XAML resource dictionary, filling it from its markup when constructed.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Sprayer.EstilosDaAplicacao
{	
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class EstilosDeLayouts : ResourceDictionary
	{
		public EstilosDeLayouts ()
		{
			InitializeComponent ();            
        }
    }
}
