/*
 * Xamarin.Forms page that binds itself to a ConfigurarTanqueViewModel and passes the presenter's
 * run straight to that view model, keeping no logic of its own.
 */
using Sprayer.Core.ViewModel.Configuracao;
using Sprayer.Traducao;
using System.Threading.Tasks;
using Verion;
using Verion.Presentation.View;
using Verion.Presentation.View.UseCase;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Sprayer.View.Configuracao
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ConfigurarTanque : ContentPageComEntryEdit, PresenterBase<ConfigurarTanqueViewModel, Void, Void>, PresenterHandle
    {        
        public ConfigurarTanque(ConfigurarTanqueViewModel viewModel,NavigationController navigationController) : base(navigationController)
        {
            // The same instance becomes the binding context before InitializeComponent, so
            // bindings made while the XAML loads see the view model at once.
            BindingContext = ModeloApresentacao = viewModel;
            InitializeComponent();
        }

        /// <summary>
        /// The presenter's title is the page's own Title.
        /// </summary>
        string PresenterHandle.Title => base.Title;
        public ConfigurarTanqueViewModel ModeloApresentacao { get; }

        public void Dispose()
        {
        }

        /// <summary>
        /// The view model's task is the page's result, with context and cancellation passed through
        /// unchanged.
        /// </summary>
        public Task<Void> RunAsync(Void input, PresentationExecutionContext context, System.Threading.CancellationToken cancellationToken = default) => ModeloApresentacao.RunAsync(input, context, cancellationToken);
    }
}
