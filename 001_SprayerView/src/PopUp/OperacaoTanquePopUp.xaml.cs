/*
 * Shows a popup for a tank operation view model. It binds itself to that model and hands its run
 * to it. Back-button presses and taps outside the popup both go through the model's back command
 * before the base handling.
 */
using System.Threading;
using System.Threading.Tasks;
using Sprayer.Core.ViewModel.PopUp;
using Verion;
using Verion.Presentation.View;
using Verion.Presentation.View.UseCase;
using Xamarin.Forms.Xaml;

namespace Sprayer.View.PopUp
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OperacaoTanquePopUp : PopUpPosicionavel, PresenterBase<OperacaoTanquePopUpViewModel, Void, Void>
    {
        public OperacaoTanquePopUp(OperacaoTanquePopUpViewModel operacaoTanquePopUpViewModel)
        {
            // The model becomes the binding context before InitializeComponent, so the XAML
            // bindings can resolve against it as they load.
            BindingContext = ModeloApresentacao = operacaoTanquePopUpViewModel;
            InitializeComponent();
        }

        public OperacaoTanquePopUpViewModel ModeloApresentacao { get; }

        string PresenterHandle.Title => base.Title;

        public Task<Void> RunAsync(Void input, PresentationExecutionContext context, CancellationToken cancellationToken = default)
        {
            // The popup adds nothing here: the result and the cancellation come straight from the
            // view model's RunAsync.
            return ModeloApresentacao.RunAsync(input, context, cancellationToken);
        }

        protected override bool OnBackButtonPressed()
        {
            // Both ways of dismissing run the same back command first, so the model sees one exit
            // path.
            ModeloApresentacao.BtnVoltar.Execute(null);
            return base.OnBackButtonPressed();
        }

        protected override bool OnBackgroundClicked()
        {
            ModeloApresentacao.BtnVoltar.Execute(null);
            return base.OnBackgroundClicked();
        }

        public void Dispose()
        {
        }
    }
}
