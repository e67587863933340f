/*
 * Wires a XAML page to the view model it is given, which serves both as the binding source and as
 * the presentation model; running this page as a presenter step hands the whole run to that view
 * model.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

using Verion.Presentation.View;
using Verion.Presentation.View.UseCase;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Sprayer.View.Configuracao
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ConfigurarProduto : ContentPageComEntryEdit,
                                             PresenterBase<Core.ViewModel.Configuracao.ConfigurarProdutoViewModel, Verion.Void, Verion.Void>,
                                             Presenter<Verion.Void, Verion.Void>,
                                             LifecycleStep<Verion.Void, Verion.Void>,
                                             IDisposable,
                                             PresenterHandle
    {
        public ConfigurarProduto(Core.ViewModel.Configuracao.ConfigurarProdutoViewModel configurarProdutoViewModel,
                                 NavigationController navigationController)
            : base(navigationController)
        {
            // The view model is assigned before InitializeComponent, so the bindings created from
            // the XAML already have their source.
            BindingContext = ModeloApresentacao = configurarProdutoViewModel;

            InitializeComponent();
        }

        /// <summary>
        /// Set only in the constructor, and it is the same instance as the initial BindingContext.
        /// </summary>
        public Core.ViewModel.Configuracao.ConfigurarProdutoViewModel ModeloApresentacao { get; }

        public void Dispose()
        {
            
        }

        public Task<Verion.Void> RunAsync(Verion.Void input,
                                          PresentationExecutionContext context,
                                          CancellationToken cancellationToken = default(CancellationToken))
        {
            // The cast exposes the view model's RunAsync, and it throws InvalidCastException if
            // the view model does not derive from that base. Input, context and token pass through
            // unchanged, and the caller gets the view model's own task.
            return ((PresentationModelBase<Verion.Void, Verion.Void>)ModeloApresentacao).RunAsync(input, context, cancellationToken);
        }
    }
}
