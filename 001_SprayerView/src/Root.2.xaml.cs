using Solribex.Presentation.View.UseCase;

using Xamarin.Forms;

namespace Sprayer.View {
    public partial class Root : ContentPage, PresenterBase<Sprayer.Core.ViewModel.RootViewModel, Solribex.Void, Solribex.Void> {
        /// <summary>
        /// Explicit implementation maps the presenter's Title onto the page's own Title property.
        /// </summary>
        string Solribex.Presentation.View.PresenterHandle.Title => base.Title;
    }
}
