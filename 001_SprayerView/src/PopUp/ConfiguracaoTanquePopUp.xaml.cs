/*
 * Shows a popup page whose run call is passed straight to its view model. The hardware back button
 * and taps on the background both fire the view model's back command before the base popup
 * handling runs.
 */
using Sprayer.Core.ViewModel.PopUp;
using System.Threading.Tasks;
using System.Threading;
using Verion.Presentation.View;
using Verion.Presentation.View.UseCase;
using Verion;
using Xamarin.Forms.Xaml;

namespace Sprayer.View.PopUp
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ConfiguracaoTanquePopUp : PopUpPosicionavel,
     PresenterBase<ConfiguracaoTanquePopUpViewModel, Void, Void>
    {
        public ConfiguracaoTanquePopUp(ConfiguracaoTanquePopUpViewModel configuracaoTanquePopUpViewModel)
        {
            // Binding context and presenter model are the same instance, and they are set before
            // InitializeComponent so the XAML bindings find it while loading.
            BindingContext = ModeloApresentacao = configuracaoTanquePopUpViewModel;
            InitializeComponent();
        }

        public ConfiguracaoTanquePopUpViewModel ModeloApresentacao { get; }

        public Task<Void> RunAsync(Void input, PresentationExecutionContext context, CancellationToken cancellationToken = default)
        {
            // The caller awaits the view model's own task, so its completion is decided there.
            return ModeloApresentacao.RunAsync(input, context, cancellationToken);
        }

        protected override bool OnBackButtonPressed()
        {
            // The command runs first, then the base result decides whether the press is handled.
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
