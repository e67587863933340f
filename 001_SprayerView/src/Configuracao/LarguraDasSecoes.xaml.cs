/*
 * Xamarin.Forms page whose constructor makes the given LarguraDasSecoesViewModel both its binding
 * context and its presenter model, and whose RunAsync hands execution to that model.
 */
using Sprayer.Core.ViewModel.Configuracao;
using Verion;
using Verion.Presentation.View;
using Verion.Presentation.View.UseCase;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Sprayer.View.Configuracao
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LarguraDasSecoes : ContentPageComEntryEdit, PresenterBase<LarguraDasSecoesViewModel, Void, Void>
    {
        public LarguraDasSecoes(LarguraDasSecoesViewModel viewModel,NavigationController navigationController):base(navigationController)
        {
            // The binding context is set before InitializeComponent, so bindings created while the
            // XAML loads already resolve against the view model.
            BindingContext= ModeloApresentacao = viewModel;
            InitializeComponent();
        }

        public LarguraDasSecoesViewModel ModeloApresentacao { get; }

        public void Dispose()
        {
            
        }

        public System.Threading.Tasks.Task<Void> RunAsync(Void input, PresentationExecutionContext context, System.Threading.CancellationToken cancellationToken = new System.Threading.CancellationToken())
        {
            // The view model must derive from PresentationModelBase<Void,Void>, or this cast
            // throws InvalidCastException; its task is returned directly.
            return ((PresentationModelBase<Void,Void>)ModeloApresentacao).RunAsync(input, context, cancellationToken);
        }
    }
}
