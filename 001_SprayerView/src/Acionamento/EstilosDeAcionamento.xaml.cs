/*
 * A XAML-compiled resource dictionary whose constructor fills itself from its paired markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Sprayer.View;

namespace Sprayer.View.Acionamento
{
  [XamlCompilation(XamlCompilationOptions.Compile)]
  public partial class EstilosDeAcionamento : ResourceDictionary
  {
    public EstilosDeAcionamento()
    {
      // Without this call the dictionary would stay empty.
      InitializeComponent();
    }
  }
}
