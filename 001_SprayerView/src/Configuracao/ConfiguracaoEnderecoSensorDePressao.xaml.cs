/*
 * Xamarin.Forms page that binds to an injected view model and acts as a presenter by handing
 * RunAsync straight to that view model, so the page's run ends when the view model's does.
 */
using Sprayer.Core.ViewModel.Configuracao;
using System.Threading;
using System.Threading.Tasks;
using Verion;
using Verion.Presentation.View;
using Verion.Presentation.View.UseCase;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Sprayer.View.Configuracao
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ConfiguracaoEnderecoSensorDePressao : ContentPage, PresenterBase<ConfiguracaoEnderecoSensorDePressaoViewModel, Void, Void>
    {
        public ConfiguracaoEnderecoSensorDePressao(ConfiguracaoEnderecoSensorDePressaoViewModel viewModel)
        {
            // One instance serves as both binding context and presenter model, so XAML bindings
            // and RunAsync act on the same object.
            BindingContext = ModeloApresentacao = viewModel;
            InitializeComponent();
        }
        public ConfiguracaoEnderecoSensorDePressaoViewModel ModeloApresentacao { get; }

        public void Dispose()
        {
            
        }

        public Task<Void> RunAsync(Void input, PresentationExecutionContext context, CancellationToken cancellationToken = default)
        {
            // Input, context and token pass through unchanged.
            return ModeloApresentacao.RunAsync(input, context, cancellationToken);
        }
    }
}
