/*
 * Xamarin.Forms page that binds its XAML to the calibration test information view model and hands
 * the presenter's run call straight to that view model.
 */
using System.Threading;
using System.Threading.Tasks;
using Sprayer.Core.ViewModel.Teste;
using Verion.Presentation.View;
using Verion.Presentation.View.UseCase;
using Xamarin.Forms.Xaml;
using Void = Verion.Void;

namespace Sprayer.View.Teste
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TesteDeCalibracaoDoComandoInformacao : PresenterBase<TesteDeCalibracaoDoComandoInformacaoViewModel, Void,
        Void>
    {
        public TesteDeCalibracaoDoComandoInformacao(TesteDeCalibracaoDoComandoInformacaoViewModel viewModel)
        {
            // The view model is set as binding context before InitializeComponent, so the XAML
            // bindings resolve against it as the page loads.
            BindingContext = ModeloApresentacao = viewModel;
            InitializeComponent();
        }

        public TesteDeCalibracaoDoComandoInformacaoViewModel ModeloApresentacao { get; }

        /// <summary>
        /// Explicit interface member that exposes the page's own Title.
        /// </summary>
        string PresenterHandle.Title => Title;

        public void Dispose()
        {
        }

        /// <summary>
        /// The task completes when the view model's RunAsync completes.
        /// </summary>
        public Task<Void> RunAsync(Void input, PresentationExecutionContext context, CancellationToken cancellationToken = default)
        {
            return ModeloApresentacao.RunAsync(input, context, cancellationToken);
        }
    }
}
