/*
 * Xamarin.Forms page that acts as a presenter with Void input and output and hands its run call
 * straight to its view model. The constructor passes the navigation controller to the base page
 * and uses one view model instance as both the binding context and the exposed property.
 */
using System.Threading;
using System.Threading.Tasks;
using Sprayer.Core.ViewModel.Configuracao;
using Verion;
using Verion.Presentation.View;
using Verion.Presentation.View.UseCase;
using Xamarin.Forms.Xaml;

namespace Sprayer.View.Configuracao {
    
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PulsosFluxometroDoComando : ContentPageComEntryEdit, PresenterBase<PulsosFluxometroDoComandoViewModel, Void, Void> {
        
        public PulsosFluxometroDoComando(PulsosFluxometroDoComandoViewModel pulsosFluxometroDoComandoViewModel, NavigationController navigationController) : base(navigationController) {
            // Set before InitializeComponent; the XAML bindings read ModeloApresentacao through the
            // page reference, so it must be assigned before they are built.
            this.BindingContext = this.ModeloApresentacao = pulsosFluxometroDoComandoViewModel;
            this.InitializeComponent();
        }
        
        /// <summary>
        /// Get-only and set once in the constructor, so it always matches the initial
        /// BindingContext.
        /// </summary>
        public PulsosFluxometroDoComandoViewModel ModeloApresentacao { get; }
        
        /// <summary>
        /// Does nothing, and in particular does not dispose the view model.
        /// </summary>
        public void Dispose() {
        }
        
        /// <summary>
        /// Returns the view model's task itself, so its completion, cancellation and exceptions
        /// reach the caller unchanged.
        /// </summary>
        public Task<Void> RunAsync(Void input, PresentationExecutionContext context, CancellationToken cancellationToken = default) {
            return this.ModeloApresentacao.RunAsync(input, context, cancellationToken);
        }
    }
}
