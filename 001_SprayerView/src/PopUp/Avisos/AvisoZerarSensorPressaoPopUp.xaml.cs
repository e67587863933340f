/*
 * Popup page that holds no logic of its own: it binds to the view model passed in, forwards the
 * presenter run to that view model, and routes both the hardware back button and taps outside the
 * popup through the view model's back command before the popup's default handling.
 */
using System.Threading;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;
using Sprayer.Core.ViewModel.PopUp.Avisos;
using Verion;
using Verion.Presentation.View;
using Verion.Presentation.View.UseCase;
using Xamarin.Forms.Xaml;

namespace Sprayer.View.PopUp.Avisos
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AvisoZerarSensorPressaoPopUp : PopupPage, PresenterBase<AvisoZerarSensorPressaoPopUpViewModel, Void, Void>, PresenterHandle
    {
        public AvisoZerarSensorPressaoPopUp(AvisoZerarSensorPressaoPopUpViewModel avisoZerarSensorPressaoPopUpViewModel)
        {
            // Set before InitializeComponent so bindings created while the XAML loads resolve
            // against the view model.
            BindingContext = ModeloApresentacao = avisoZerarSensorPressaoPopUpViewModel;
            InitializeComponent();
        }

        public AvisoZerarSensorPressaoPopUpViewModel ModeloApresentacao { get; }

        /// <summary>
        /// Explicit interface member exposing the page's own Title to presenter code.
        /// </summary>
        string PresenterHandle.Title => base.Title;

        public void Dispose()
        {
        }

        public Task<Void> RunAsync(Void input, PresentationExecutionContext context,
            CancellationToken cancellationToken = default)
        {
            // The returned task is the view model's, so the caller waits on the view model's run
            // and not on the page.
            return ModeloApresentacao.RunAsync(input, context, cancellationToken);
        }

        protected override bool OnBackButtonPressed()
        {
            // The command runs with a null parameter before the base handler decides whether the
            // popup closes.
            ModeloApresentacao.BtnVoltar.Execute(null);
            return base.OnBackButtonPressed();
        }

        protected override bool OnBackgroundClicked()
        {
            ModeloApresentacao.BtnVoltar.Execute(null);
            return base.OnBackgroundClicked();
        }
    }
}
