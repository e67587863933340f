/*
 * Popup page that defers to its view model: RunAsync forwards the nullable int input to it, and
 * both back-button and outside-tap dismissals run its BtnVoltar command first.
 */
using Rg.Plugins.Popup.Pages;
using Sprayer.Core.ViewModel.PopUp.Avisos;
using System.Threading;
using System.Threading.Tasks;
using Verion;
using Verion.Presentation.View;
using Verion.Presentation.View.UseCase;
using Xamarin.Forms.Xaml;

namespace Sprayer.View.PopUp.Avisos
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AvisoNovoValorDePulsosDoFluxometroPopUp : PopupPage, PresenterBase<AvisoNovoValorDePulsosDoFluxometroPopUpViewModel, int?, Void>
    {
        public AvisoNovoValorDePulsosDoFluxometroPopUp(AvisoNovoValorDePulsosDoFluxometroPopUpViewModel avisoNovoValorDePulsosDoFluxometroPopUpViewModel)
        {
            // Assigned before InitializeComponent so bindings built from the XAML resolve against
            // this view model.
            BindingContext = ModeloApresentacao = avisoNovoValorDePulsosDoFluxometroPopUpViewModel;
            InitializeComponent();
        }
        public AvisoNovoValorDePulsosDoFluxometroPopUpViewModel ModeloApresentacao { get; }

        /// <summary>
        /// Releases nothing; the view model is not disposed here.
        /// </summary>
        public void Dispose() { }

        public Task<Void> RunAsync(int? input, PresentationExecutionContext context, CancellationToken cancellationToken = default) =>
            ModeloApresentacao.RunAsync(input, context, cancellationToken);

        protected override bool OnBackButtonPressed()
        {
            // The command runs before the base result is returned, so it takes effect whatever the
            // base handling decides.
            ModeloApresentacao.BtnVoltar.Execute(null);
            return base.OnBackButtonPressed();
        }

        protected override bool OnBackgroundClicked()
        {
            // Same path as the back button.
            ModeloApresentacao.BtnVoltar.Execute(null);
            return base.OnBackgroundClicked();
        }
    }
}
