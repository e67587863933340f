/*
 * Xamarin.Forms page that shows the navigation-guide configuration view model and acts as its
 * presenter. Running the page passes straight through to the view model's own RunAsync.
 */
using System.Threading;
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
    public partial class ConfigurarGuiaDeNavegacao : ContentPageComEntryEdit, PresenterBase<ConfigurarGuiaDeNavegacaoViewModel, Void, Void>
    {
        public ConfigurarGuiaDeNavegacao(ConfigurarGuiaDeNavegacaoViewModel configurarGuiaDeNavegacaoViewModel,
            Verion.Presentation.View.NavigationController navigationController) : base(navigationController)
        {

            // Setting the binding context before InitializeComponent lets XAML bindings resolve
            // against the view model as soon as they are created.
            BindingContext = ModeloApresentacao = configurarGuiaDeNavegacaoViewModel;

            InitializeComponent();
        }

        public ConfigurarGuiaDeNavegacaoViewModel ModeloApresentacao { get; }

        /// <summary>
        /// Explicit implementation that reports the page's own Title as the presenter title.
        /// </summary>
        string PresenterHandle.Title => Title;

        public Task<Void> RunAsync(Void input, PresentationExecutionContext context, CancellationToken cancellationToken = default)
        {
            // Input, context and token are forwarded unchanged, so the page completes when the
            // view model's task does.
            return ModeloApresentacao.RunAsync(input, context, cancellationToken);
        }

        public void Dispose()
        {
        }
    }
}
