/*
 * Xamarin.Forms page that presents the view model it receives, binds that view model as its data
 * context and hands each run request on to it.
 */
using Sprayer.Core.ViewModel.Configuracao;
using Sprayer.Traducao;
using System.Threading;
using System.Threading.Tasks;
using Verion.Presentation.View;
using Verion.Presentation.View.UseCase;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Sprayer.View.Configuracao
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CalcularPulsosFluxometroComando : ContentPageComEntryEdit, PresenterBase<CalcularPulsosFluxometroComandoViewModel, Verion.Void, Verion.Void>
    {
        public CalcularPulsosFluxometroComando(CalcularPulsosFluxometroComandoViewModel calcularPulsosFluxometroComandoViewModel, NavigationController navigationController) : base(navigationController)
        {
            // Set before InitializeComponent so that the XAML bindings resolve against the view
            // model when they are created.
            BindingContext = ModeloApresentacao = calcularPulsosFluxometroComandoViewModel;
            InitializeComponent();
        }

        public CalcularPulsosFluxometroComandoViewModel ModeloApresentacao { get; }

        public void Dispose() { }

        /// <summary>
        /// Passes the input, context and token through unchanged, and completes when the view
        /// model's run completes.
        /// </summary>
        public Task<Verion.Void> RunAsync(Verion.Void input, PresentationExecutionContext context, CancellationToken cancellationToken = default) => ModeloApresentacao.RunAsync(input, context, cancellationToken);

        /// <summary>
        /// Explicit interface implementation that exposes the page's own Title to the presenter
        /// contract.
        /// </summary>
        string PresenterHandle.Title => Title;
    }
}
