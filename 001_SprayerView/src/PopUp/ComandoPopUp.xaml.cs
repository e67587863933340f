/*
 * Shows a positionable pop-up driven by the given view model, delegating its run to that model and
 * sending back-button presses and background taps to the model's back command before the base
 * handling.
 */
using Sprayer.Core.ViewModel.PopUp;
using Verion;
using Verion.Presentation.View;
using Verion.Presentation.View.UseCase;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Sprayer.View.PopUp
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ComandoPopUp : PopUpPosicionavel, PresenterBase<ComandoPopUpViewModel, Void, Void>
    {
        public ComandoPopUp(ComandoPopUpViewModel comandoPopUpViewModel)
        {
            // The context is set before InitializeComponent so that bindings built from the XAML
            // already resolve against the view model.
            BindingContext = ModeloApresentacao = comandoPopUpViewModel;
            InitializeComponent();
        }

        public ComandoPopUpViewModel ModeloApresentacao { get; }

        /// <summary>
        /// The result comes entirely from the view model's task.
        /// </summary>
        public System.Threading.Tasks.Task<Void> RunAsync(Void input, PresentationExecutionContext context, System.Threading.CancellationToken cancellationToken = default)
            => ModeloApresentacao.RunAsync(input, context, cancellationToken);

        protected override bool OnBackButtonPressed()
        {
            // The base call still decides whether the press is consumed.
            ModeloApresentacao.BtnVoltar.Execute(null);

            return base.OnBackButtonPressed();
        }

        protected override bool OnBackgroundClicked()
        {
            ModeloApresentacao.BtnVoltar.Execute(null);

            return base.OnBackgroundClicked();
        }

        /// <summary>
        /// Exposes the page title through the presenter handle.
        /// </summary>
        string PresenterHandle.Title => base.Title;

        public void Dispose()
        {

        }
    }
}
