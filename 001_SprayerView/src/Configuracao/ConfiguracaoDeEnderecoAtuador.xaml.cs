/*
 * A Xamarin.Forms page that takes its view model in the constructor, binds to it and passes its
 * run call straight to it.
 */
using System.Threading;
using System.Threading.Tasks;
using Sprayer.Core.ViewModel.Configuracao;
using Verion;
using Verion.Presentation.View;
using Verion.Presentation.View.Layout.XamarinForms.Pages.ListaSelecao;
using Verion.Presentation.View.UseCase;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Sprayer.View.Configuracao
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ConfiguracaoDeEnderecoAtuador : ContentPage, PresenterBase<ConfiguracaoDeEnderecoAtuadorViewModel, Void, Void>, PresenterHandle
    {
        public ConfiguracaoDeEnderecoAtuador(ConfiguracaoDeEnderecoAtuadorViewModel configuracaoDeEnderecoAtuadorViewModel)
        {
            ModeloApresentacao = configuracaoDeEnderecoAtuadorViewModel;
            // The binding context is set before InitializeComponent, so bindings created while the
            // markup loads already see the view model.
            BindingContext = ModeloApresentacao;
            InitializeComponent();
        }
        public ConfiguracaoDeEnderecoAtuadorViewModel ModeloApresentacao { get; }
        /// <summary>
        /// Explicit implementation that gives PresenterHandle the page's own Title.
        /// </summary>
        string PresenterHandle.Title => Title;
        /// <summary>
        /// Does nothing, so the view model is not disposed here.
        /// </summary>
        public void Dispose()
        {
        }
        /// <summary>
        /// Passes input, context and token through unchanged; the page finishes, fails or cancels
        /// exactly as the view model's task does.
        /// </summary>
        public Task<Void> RunAsync(Void input, PresentationExecutionContext context, CancellationToken cancellationToken = default)
        {
            return ModeloApresentacao.RunAsync(input, context, cancellationToken);
        }
    }
}
