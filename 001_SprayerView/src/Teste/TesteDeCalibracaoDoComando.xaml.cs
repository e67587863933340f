/*
 * Exposes the calibration view model as both the XAML binding context and a presenter, so a caller
 * running the page through RunAsync gets the view model's own task back.
 */
namespace Sprayer.View.Teste
{
    using System.Threading;
    using System.Threading.Tasks;
    using Sprayer.Core.ViewModel.Teste;
    using Verion;
    using Verion.Presentation.View;
    using Verion.Presentation.View.UseCase;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TesteDeCalibracaoDoComando : ContentPage, PresenterBase<TesteDeCalibracaoDoComandoViewModel, Void, Void>
    {
        public TesteDeCalibracaoDoComando(TesteDeCalibracaoDoComandoViewModel viewModel) 
        {
            // The view model is set before InitializeComponent, so XAML bindings see it as soon as
            // the page builds.
            BindingContext = ModeloApresentacao = viewModel;
            InitializeComponent();
        }

        public TesteDeCalibracaoDoComandoViewModel ModeloApresentacao { get; }

        string PresenterHandle.Title => Title;

        /// <summary>
        /// Disposing the page does not dispose the view model.
        /// </summary>
        public void Dispose()
        {
        }

        public Task<Void> RunAsync(
            Void input,
            PresentationExecutionContext context,
            CancellationToken cancellationToken = default
        )
        {
            // Input, context and cancellation pass straight through.
            return ModeloApresentacao.RunAsync(input, context, cancellationToken);
        }
    }
}
