/*
 * Code-behind for a positionable popup that binds ComandoAvancadoPopUpViewModel and hands running
 * to it. It sends both the back button and taps outside the popup to the view model's BtnVoltar
 * command before the base handling.
 */
using System.Threading;
using System.Threading.Tasks;
using Sprayer.Core.ViewModel.PopUp;
using Verion;
using Verion.Presentation.View;
using Verion.Presentation.View.UseCase;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Sprayer.View.PopUp
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ComandoAvancadoPopUp : PopUpPosicionavel, PresenterBase<ComandoAvancadoPopUpViewModel, Void, Void>
    {
        public ComandoAvancadoPopUp(ComandoAvancadoPopUpViewModel viewModel)
        {
            // Set before InitializeComponent so the bindings created while loading the XAML
            // already see the view model.
            BindingContext = ModeloApresentacao = viewModel;
            InitializeComponent();
        }

        public ComandoAvancadoPopUpViewModel ModeloApresentacao { get; }
        /// <summary>
        /// The popup's run finishes when the view model's task does.
        /// </summary>
        public Task<Void> RunAsync(Void input, PresentationExecutionContext context, CancellationToken cancellationToken = default) => ModeloApresentacao.RunAsync(input, context, cancellationToken);

        protected override bool OnBackButtonPressed()
        {
            // The command runs first, with no parameter, and the base call's result is returned.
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

        /// <summary>
        /// Explicit interface member that exposes the page's own Title.
        /// </summary>
        string PresenterHandle.Title => base.Title;
    }
}
