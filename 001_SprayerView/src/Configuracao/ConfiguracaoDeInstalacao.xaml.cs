/*
 * A Xamarin.Forms page that presents the installation settings view model: it binds its XAML to
 * that view model and hands every run request straight to it.
 */
using Sprayer.Core;
using Sprayer.Core.ViewModel.Configuracao;
using Verion;
using Verion.Presentation.View;
using Verion.Presentation.View.UseCase;
using Xamarin.Forms.Xaml;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Sprayer.View.Configuracao
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ConfiguracaoDeInstalacao : ContentPage, PresenterBase<ConfiguracaoDeInstalacaoViewModel, Void, Void>
    {
        public ConfiguracaoDeInstalacao(ConfiguracaoDeInstalacaoViewModel configuracaoDeInstalacaoViewModel)
        {
            // The view model is set before InitializeComponent so XAML bindings resolve against it
            // as soon as they are created.
            BindingContext = this.ModeloApresentacao = configuracaoDeInstalacaoViewModel;
            InitializeComponent();
        }

        public ConfiguracaoDeInstalacaoViewModel ModeloApresentacao { get; }

        /// <summary>
        /// Empty, so disposing the page leaves the view model untouched.
        /// </summary>
        public void Dispose()
        {

        }
        public Task<Void> RunAsync(Void input, PresentationExecutionContext context, CancellationToken cancellationToken = default)
        {
            // The page adds no logic of its own; input, context and cancellation go through
            // unchanged.
            return ModeloApresentacao.RunAsync(input, context, cancellationToken);
        }
    }
}
