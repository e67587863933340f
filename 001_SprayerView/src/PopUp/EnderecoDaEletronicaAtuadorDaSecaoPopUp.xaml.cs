/*
 * Xamarin.Forms positioned popup that acts as a presenter for its view model, taking and returning
 * Void. Running it hands the work to the view model, and both the hardware back button and taps
 * outside the popup trigger the view model's back command before the base popup handling.
 */
using System.Threading.Tasks;
using Sprayer.Core.ViewModel.PopUp;
using Verion;
using Verion.Presentation.View;
using Verion.Presentation.View.UseCase;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
#pragma warning disable CS0108 // Member hides inherited member; missing new keyword
#pragma warning disable CS0114 // Member hides inherited member; missing override keyword
#pragma warning disable CS0108 // Member hides inherited member; missing new keyword
#pragma warning disable CS0114 // Member hides inherited member; missing override keyword

namespace Sprayer.View.PopUp
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EnderecoDaEletronicaAtuadorDaSecaoPopUp : PopUpPosicionavel, PresenterBase<EnderecoDaEletronicaAtuadorDaSecaoPopUpViewModel, Void, Void>
    {
        public EnderecoDaEletronicaAtuadorDaSecaoPopUp(EnderecoDaEletronicaAtuadorDaSecaoPopUpViewModel viewModel)
        {
            // Setting the binding context before InitializeComponent lets the XAML bindings
            // resolve against the view model as soon as they are built.
            BindingContext = ModeloApresentacao = viewModel;

            InitializeComponent();
        }

        public EnderecoDaEletronicaAtuadorDaSecaoPopUpViewModel ModeloApresentacao { get; }

        public Task<Void> RunAsync(Void input, PresentationExecutionContext context, System.Threading.CancellationToken cancellationToken = default)
        {
            // The returned task completes when the view model's own run completes.
            return ModeloApresentacao.RunAsync(input, context, cancellationToken);
        }


        /// <summary>
        /// Explicit implementation exposes the page's own Title as the presenter title.
        /// </summary>
        string PresenterHandle.Title => base.Title;
        protected override bool OnBackButtonPressed()
        {
            // The back command runs first, then the base result decides whether the press is
            // consumed.
            ModeloApresentacao.BtnVoltar.Execute(null);
            return base.OnBackButtonPressed();
        }

        protected override bool OnBackgroundClicked()
        {
            // Background taps close through the same back command as the back button.
            ModeloApresentacao.BtnVoltar.Execute(null);
            return base.OnBackgroundClicked();
        }

        public void Dispose()
        {

        }
    }
}
