/*
 * A Xamarin.Forms page that shows an advanced valve configuration view model and runs it as a
 * presenter. The constructor makes the injected view model both the binding source and the
 * presentation model. RunAsync hands the whole run, with its input, context and cancellation
 * token, to that view model.
 */
using Sprayer.Core.ViewModel.Configuracao;
using Verion.Presentation.View;
using Verion.Presentation.View.UseCase;
using Xamarin.Forms.Xaml;

namespace Sprayer.View.Configuracao
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ConfiguracaoAvancadaDeValvula :
        ContentPageComEntryEdit,
        PresenterBase<Core.ViewModel.Configuracao.ConfiguracaoAvancadaDeValvulaViewModel,Verion.Void,Verion.Void>
    {
        public ConfiguracaoAvancadaDeValvula(Core.ViewModel.Configuracao.ConfiguracaoAvancadaDeValvulaViewModel configuracaoAvancadaDeValvulaViewModel, 
            NavigationController navigationController) : base(navigationController)
        {
            // One instance is both the XAML binding source and the model RunAsync runs, so the
            // bound fields and the run share state.
            BindingContext = ModeloApresentacao = configuracaoAvancadaDeValvulaViewModel;
            InitializeComponent();
        }

        /// <inheritdoc cref="PresenterBase{TPresentationModel,TInput,TOutput}.ModeloApresentacao"/>
        public ConfiguracaoAvancadaDeValvulaViewModel ModeloApresentacao { get; }

        /// <inheritdoc cref="System.IDisposable.Dispose"/>
        public void Dispose()
        {

        }

        /// <inheritdoc cref="PresentationModelBase{TInput,TOutput}.RunAsync"/>
        public System.Threading.Tasks.Task<Verion.Void> RunAsync(Verion.Void input, PresentationExecutionContext context, System.Threading.CancellationToken cancellationToken = new System.Threading.CancellationToken())
        {
            // The cast reaches RunAsync through the PresentationModelBase<Void, Void> type, and
            // throws InvalidCastException if the view model doesn't derive from it.
            return ((PresentationModelBase<Verion.Void, Verion.Void>)ModeloApresentacao).RunAsync(input, context, cancellationToken);
        }
    }
}
