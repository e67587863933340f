/*
 * Page that shows an advanced control settings view model: the view model becomes its binding
 * context, and running the presenter passes straight through to that view model.
 */
using System.Threading;
using System.Threading.Tasks;
using Verion;
using Verion.Presentation.View;
using Verion.Presentation.View.UseCase;

namespace Sprayer.View.Configuracao
{
    public partial class ConfiguracaoAvancadaDeControle : ContentPageComEntryEdit, PresenterBase<Core.ViewModel.Configuracao.ConfiguracaoAvancadaDeControleViewModel, Void, Void>
    {
        public Core.ViewModel.Configuracao.ConfiguracaoAvancadaDeControleViewModel ModeloApresentacao { get; }
        public ConfiguracaoAvancadaDeControle(Core.ViewModel.Configuracao.ConfiguracaoAvancadaDeControleViewModel configuracaoAvancadaDeControleViewModel, NavigationController navigationController) : base(navigationController)
        {
            // The view model is set as binding context before InitializeComponent, so bindings
            // created while the markup loads find it already in place.
            BindingContext =  ModeloApresentacao = configuracaoAvancadaDeControleViewModel;

            InitializeComponent();
        }

        string PresenterHandle.Title => Title;

        public void Dispose()
        {
        }

        public Task<Void> RunAsync(Void input, PresentationExecutionContext context, CancellationToken cancellationToken = default)
        {
            // The page adds no work of its own and returns the view model's task, with its input,
            // context and cancellation unchanged.
            return ((PresentationModelBase<Void, Void>)ModeloApresentacao).RunAsync(input, context, cancellationToken);
        }
    }
}
