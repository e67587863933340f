/*
 * Xamarin.Forms page that presents RootViewModel, passing Verion.Void for both remaining type
 * arguments.
 */
using Verion.Presentation.View.UseCase;

using Xamarin.Forms;

namespace Sprayer.View {
    public partial class Root : ContentPage, PresenterBase<Sprayer.Core.ViewModel.RootViewModel, Verion.Void, Verion.Void> {
        /// <summary>
        /// Explicit interface member that reports the page's own Title.
        /// </summary>
        string Verion.Presentation.View.PresenterHandle.Title => base.Title;
    }
}
