/*
 * Resource dictionary compiled from XAML, filled with its markup's resources on construction.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Sprayer.View.Informacao {
	[XamlCompilation (XamlCompilationOptions.Compile)]
	public partial class  EstilosDeInformacao : global::Xamarin.Forms.ResourceDictionary {
		 public EstilosDeInformacao () { 
			// Skipping this leaves the dictionary empty.
			InitializeComponent ();
		}
	}
}
