/*
 * Shows a calibration test warning as a popup and acts as its presenter, handing each run to the
 * view model, which is also the XAML binding context. The hardware back button and taps outside
 * the popup both go through the view model's back command before the default popup handling.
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
    public partial class AvisoTesteDeCalibracaoComandoPopUp : PopupPage, PresenterBase<AvisoTesteDeCalibracaoComandoPopUpViewModel, Void, bool?>
    {
        public AvisoTesteDeCalibracaoComandoPopUp(AvisoTesteDeCalibracaoComandoPopUpViewModel avisoTesteDeCalibracaoComandoPopUpViewModel)
        {
            // The view model is set before InitializeComponent, so XAML bindings resolve against
            // it as the page loads.
            BindingContext = ModeloApresentacao = avisoTesteDeCalibracaoComandoPopUpViewModel;
            InitializeComponent();
        }

        public AvisoTesteDeCalibracaoComandoPopUpViewModel ModeloApresentacao { get; }

        string PresenterHandle.Title => base.Title;

        public void Dispose() { }

        /// <summary>
        /// The page passes input, context and cancellation straight through, so the result comes
        /// entirely from the view model.
        /// </summary>
        public Task<bool?> RunAsync(Void input, PresentationExecutionContext context, CancellationToken cancellationToken = default) => ModeloApresentacao.RunAsync(input, context, cancellationToken);

        protected override bool OnBackButtonPressed()
        {
            // The back command runs first, and the base result still decides whether the press is
            // consumed.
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
