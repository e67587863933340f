/*
 * Code-behind for a XAML page presenting DoseTeoricaViewModel with void input and output types,
 * and exposing its Title through the presenter handle.
 */
using Sprayer.Core.ViewModel.Configuracao;
using Verion.Presentation.View;
using Verion.Presentation.View.Components.XamarinForms;
using Verion.Presentation.View.Layout.XamarinForms;
using Verion.Presentation.View.UseCase;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using void_ = Verion.Void;

namespace Sprayer.View.Configuracao
{
    public partial class DoseTeorica : ContentPageComEntryEdit, PresenterBase<DoseTeoricaViewModel, void_, void_>
    {
        public DoseTeorica()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Explicit implementation, so the page's own Title is reachable only through
        /// PresenterHandle.
        /// </summary>
        string PresenterHandle.Title => Title;
    }
}
