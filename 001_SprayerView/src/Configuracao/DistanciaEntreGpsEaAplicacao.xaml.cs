/*
 * Page that displays a configuration view model and hands its presenter run to that model, so the
 * page's completion follows the view model's RunAsync.
 */
using System.Threading;
using System.Threading.Tasks;
using Sprayer.Conversor;
using Sprayer.Core;
using Sprayer.Core.ViewModel.Configuracao;
using Sprayer.Traducao;
using Verion;
using Verion.Presentation.View;
using Verion.Presentation.View.UseCase;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Sprayer.View.Configuracao
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DistanciaEntreGpsEaAplicacao : ContentPageComEntryEdit, PresenterBase<DistanciaEntreGpsEaAplicacaoViewModel, Void, Void>
    {
        public DistanciaEntreGpsEaAplicacao(DistanciaEntreGpsEaAplicacaoViewModel distanciaEntreGpsEaAplicacaoViewModel, NavigationController navigationController) : base(navigationController)
        {
            // One instance serves as both binding source and ModeloApresentacao, so XAML bindings
            // and RunAsync act on the same state.
            BindingContext = ModeloApresentacao = distanciaEntreGpsEaAplicacaoViewModel;
            InitializeComponent();
        }

        public DistanciaEntreGpsEaAplicacaoViewModel ModeloApresentacao { get; }
        public void Dispose()
        {}
        /// <summary>
        /// The cast throws InvalidCastException if the view model is not a
        /// PresentationModelBase&lt;Void, Void&gt;.
        /// </summary>
        public Task<Void> RunAsync(Void input, PresentationExecutionContext context, CancellationToken cancellationToken = default) => ((PresentationModelBase<Void, Void>)ModeloApresentacao).RunAsync(input, context, cancellationToken);
        /// <summary>
        /// Presenter title is the page's own Title.
        /// </summary>
        string PresenterHandle.Title => base.Title;
    }
}
