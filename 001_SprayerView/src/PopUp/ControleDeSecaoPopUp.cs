/*
 * Popup page that hands its work to the bound view model: RunAsync forwards to it, and both ways
 * of dismissing the popup run its back command before the base handling.
 */
namespace Sprayer.View.PopUp
{
    using System.Threading;
    using System.Threading.Tasks;

    using Sprayer.Core.ViewModel.PopUp;

    using Verion;
    using Verion.Presentation.View;
    using Verion.Presentation.View.UseCase;

    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ControleDeSecaoPopUp : PopUpPosicionavel,
                                                PresenterBase<ControleDeSecaoPopUpViewModel, Void, Void>
    {
        public ControleDeSecaoPopUp(ControleDeSecaoPopUpViewModel controleDeSecaoPopUpViewModel)
        {
            // Assigning the binding context before InitializeComponent lets the XAML bindings
            // resolve against the view model as the markup loads.
            this.BindingContext = ModeloApresentacao = controleDeSecaoPopUpViewModel;
            InitializeComponent();
        }

        public ControleDeSecaoPopUpViewModel ModeloApresentacao { get; }

        /// <summary>
        /// Exposes the page's own Title to callers that hold a presenter handle.
        /// </summary>
        string PresenterHandle.Title => base.Title;

        public Task<Void> RunAsync(
            Void input,
            PresentationExecutionContext context,
            CancellationToken cancellationToken = default) {
            return ModeloApresentacao.RunAsync(input, context, cancellationToken);
        }

        protected override bool OnBackButtonPressed()
        {
            ModeloApresentacao.BtnVoltar.Execute(null);

            return base.OnBackButtonPressed();
        }

        protected override bool OnBackgroundClicked()
        {
            // Tapping outside the popup runs the same back command as the hardware back button.
            ModeloApresentacao.BtnVoltar.Execute(null);

            return base.OnBackgroundClicked();
        }

        public void Dispose()
        {
        }
    }
}
