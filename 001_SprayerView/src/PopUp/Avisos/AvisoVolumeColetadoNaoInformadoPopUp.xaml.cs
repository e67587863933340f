/*
 * Warning popup that leaves its logic to the view model: it binds to it, forwards RunAsync to it,
 * and sends back-button presses and taps outside the popup through the BtnVoltar command.
 */
using Rg.Plugins.Popup.Pages;
using Sprayer.Core.ViewModel.PopUp.Avisos;
using Verion;
using Verion.Presentation.View;
using Verion.Presentation.View.UseCase;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Sprayer.View.PopUp.Avisos
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AvisoVolumeColetadoNaoInformadoPopUp : PopupPage,
        PresenterBase<AvisoVolumeColetadoNaoInformadoPopUpViewModel, Void, Void>, PresenterHandle
    {
        public AvisoVolumeColetadoNaoInformadoPopUp(
            AvisoVolumeColetadoNaoInformadoPopUpViewModel avisoVolumeColetadoNaoInformadoPopUpViewModel)
        {
            // Assigned before InitializeComponent so the XAML bindings resolve against the view
            // model as the page is built.
            BindingContext = ModeloApresentacao = avisoVolumeColetadoNaoInformadoPopUpViewModel;
            InitializeComponent();
        }

        public AvisoVolumeColetadoNaoInformadoPopUpViewModel ModeloApresentacao { get; }

        string PresenterHandle.Title => base.Title;

        public void Dispose()
        {
        }

        /// <summary>
        /// Callers awaiting the page await the view model's own task.
        /// </summary>
        public System.Threading.Tasks.Task<Void> RunAsync(Void input, PresentationExecutionContext context,
            System.Threading.CancellationToken cancellationToken = default) =>
            ModeloApresentacao.RunAsync(input, context, cancellationToken);

        protected override bool OnBackButtonPressed()
        {
            ModeloApresentacao.BtnVoltar.Execute(null);
            return base.OnBackButtonPressed();
        }

        protected override bool OnBackgroundClicked()
        {
            // Runs the same command as the back button, then returns the base handler's result
            // unchanged.
            ModeloApresentacao.BtnVoltar.Execute(null);
            return base.OnBackgroundClicked();
        }
    }
}
