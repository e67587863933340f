using System;
using System.Threading;
using System.Threading.Tasks;

using Solribex.Presentation.View;
using Solribex.Presentation.View.UseCase;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Sprayer.View.Configuracao
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ConfigurarProduto : ContentPageComEntryEdit,
                                             PresenterBase<Core.ViewModel.Configuracao.ConfigurarProdutoViewModel, Solribex.Void, Solribex.Void>,
                                             Presenter<Solribex.Void, Solribex.Void>,
                                             LifecycleStep<Solribex.Void, Solribex.Void>,
                                             IDisposable,
                                             PresenterHandle
    {
        public ConfigurarProduto(Core.ViewModel.Configuracao.ConfigurarProdutoViewModel configurarProdutoViewModel,
                                 NavigationController navigationController)
            : base(navigationController)
        {
            // The binding context is set before InitializeComponent, so the XAML bindings find the
            // view model as soon as they are created.
            BindingContext = ModeloApresentacao = configurarProdutoViewModel;

            InitializeComponent();
        }

        /// <summary>
        /// This is the same instance as BindingContext, fixed at construction.
        /// </summary>
        public Core.ViewModel.Configuracao.ConfigurarProdutoViewModel ModeloApresentacao { get; }

        public void Dispose()
        {
            
        }

        public Task<Solribex.Void> RunAsync(Solribex.Void input,
                                          PresentationExecutionContext context,
                                          CancellationToken cancellationToken = default(CancellationToken))
        {
            // The page does no run work of its own. The cast throws InvalidCastException if the
            // view model does not derive from PresentationModelBase<Void, Void>.
            return ((PresentationModelBase<Solribex.Void, Solribex.Void>)ModeloApresentacao).RunAsync(input, context, cancellationToken);
        }
    }
}
