/*
 * Shows a page whose bindings and runs both go to the one view model passed in at construction.
 * Running the page hands the call and its result to that view model.
 */
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Sprayer.Core.ViewModel.Informacao;
using Verion;
using Verion.Presentation.View.UseCase;
using Verion.Presentation.View;

namespace Sprayer.View.Informacao
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InformacaoDoGps: ContentPage, PresenterBase<InformacaoDoGpsViewModel, Void, Void>, PresenterHandle
    { 
        public InformacaoDoGps(InformacaoDoGpsViewModel informacaoDoGpsViewModel)
        {
            // The view model is set before InitializeComponent, so the XAML bindings already have
            // their context when they are created.
            BindingContext = ModeloApresentacao = informacaoDoGpsViewModel;
            InitializeComponent();
        }

        public InformacaoDoGpsViewModel ModeloApresentacao { get; }

        public void Dispose()
        {
        }

        public Task<Void> RunAsync(Void input, PresentationExecutionContext context, CancellationToken cancellationToken = default)
        {
            // The cast throws InvalidCastException if the view model does not derive from
            // PresentationModelBase<Void, Void>.
            return ((PresentationModelBase<Void, Void>)ModeloApresentacao).RunAsync(input, context, cancellationToken);
        }
    }
}
