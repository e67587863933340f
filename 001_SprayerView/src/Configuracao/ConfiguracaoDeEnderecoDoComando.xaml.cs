/*
 * A Xamarin.Forms page that binds to the view model it is given and hands each run request
 * straight to that view model, taking no input and producing no output of its own.
 */
using System.Threading.Tasks;
using Sprayer.Core.ViewModel.Configuracao;
using Verion;
using Verion.Presentation.View;
using Verion.Presentation.View.UseCase;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Sprayer.View.Configuracao
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ConfiguracaoDeEnderecoDoComando : ContentPage, PresenterBase<ConfiguracaoDeEnderecoDoComandoViewModel, Void, Void>
    {
        public ConfiguracaoDeEnderecoDoComando( ConfiguracaoDeEnderecoDoComandoViewModel configuracaoDeEnderecoDoComandoViewModel)
        {
            // One instance serves as both binding source and ModeloApresentacao, so what the XAML
            // displays is the same object RunAsync runs.
            BindingContext = ModeloApresentacao = configuracaoDeEnderecoDoComandoViewModel;
            InitializeComponent();
        }
        public ConfiguracaoDeEnderecoDoComandoViewModel ModeloApresentacao { get; }
        public void Dispose() { }
        /// <summary>
        /// Context and cancellation token pass through unchanged, and the returned task finishes
        /// when the view model's run does.
        /// </summary>
        public Task<Void> RunAsync(Void input, PresentationExecutionContext context, System.Threading.CancellationToken cancellationToken = default) => ModeloApresentacao.RunAsync(input, context, cancellationToken);
        /// <summary>
        /// Answers the presenter title with the page's own Title.
        /// </summary>
        string PresenterHandle.Title => Title;
    }
}
