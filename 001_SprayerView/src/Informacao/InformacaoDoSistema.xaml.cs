/*
 * Xamarin.Forms page that presents the system information view model: it binds the model for its
 * XAML and passes RunAsync straight to it.
 */
using System.Threading;
using System.Threading.Tasks;
using Verion.Presentation.View;
using Verion.Presentation.View.UseCase;
using Xamarin.Forms;

namespace Sprayer.View.Informacao
{    
    public partial class InformacaoDoSistema : ContentPage, PresenterBase<Sprayer.Core.ViewModel.Informacao.InformacaoDoSistemaViewModel, Verion.Void, Verion.Void>
    {
        public InformacaoDoSistema(Sprayer.Core.ViewModel.Informacao.InformacaoDoSistemaViewModel viewModel)
        {
            // Both are set before InitializeComponent, so the XAML's bindings find their context
            // already in place.
            BindingContext = ModeloApresentacao = viewModel;
            InitializeComponent();
        }

        public void Dispose()
        {
        }

        public Task<Verion.Void> RunAsync(Verion.Void input, PresentationExecutionContext context, CancellationToken cancellationToken = default)
        {
            // The view model must derive from PresentationModelBase<Void, Void>, or this cast
            // throws InvalidCastException.
            return ((PresentationModelBase<Verion.Void, Verion.Void>)ModeloApresentacao).RunAsync(input, context, cancellationToken);
        }

        /// <summary>
        /// The presenter's title is the page's own Title property.
        /// </summary>
        string PresenterHandle.Title => base.Title;

        public Sprayer.Core.ViewModel.Informacao.InformacaoDoSistemaViewModel ModeloApresentacao { get; }
    }
}
