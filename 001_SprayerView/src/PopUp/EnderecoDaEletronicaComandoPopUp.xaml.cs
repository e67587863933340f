/*
 * A popup page that hands its work to a view model, which serves as both the binding context and
 * the presenter model. RunAsync just forwards to that view model. Closing by back button or
 * background tap runs the view model's BtnVoltar command, then returns the base class result.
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
    public partial class EnderecoDaEletronicaComandoPopUp : PopUpPosicionavel, PresenterBase<EnderecoDaEletronicaComandoPopUpViewModel, Void, Void>
    {
        public EnderecoDaEletronicaComandoPopUp(EnderecoDaEletronicaComandoPopUpViewModel enderecoDaEletronicaComandoPopUpViewModel)
        {
            // Assigned before InitializeComponent so the bindings it creates already see the view
            // model.
            BindingContext = ModeloApresentacao = enderecoDaEletronicaComandoPopUpViewModel;

            InitializeComponent();
        }

        public EnderecoDaEletronicaComandoPopUpViewModel ModeloApresentacao { get; }

        public Task<Void> RunAsync(Void input, PresentationExecutionContext context, CancellationToken cancellationToken = default)
        {
            return ModeloApresentacao.RunAsync(input, context, cancellationToken);
        }

        protected override bool OnBackButtonPressed()
        {
            // Runs the command with no parameter, as the background-tap path does too.
            ModeloApresentacao.BtnVoltar.Execute(null);
            return base.OnBackButtonPressed();
        }

        protected override bool OnBackgroundClicked()
        {
            ModeloApresentacao.BtnVoltar.Execute(null);
            return base.OnBackgroundClicked();
        }

        /// <summary>
        /// Exposes the page's own Title through the presenter handle.
        /// </summary>
        string PresenterHandle.Title => Title;

        public void Dispose()
        {
        }
    }
}
