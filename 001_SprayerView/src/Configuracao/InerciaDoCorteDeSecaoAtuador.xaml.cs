/*
 * A Xamarin.Forms page that binds the given view model and delegates its presenter run to that
 * view model.
 */
namespace Sprayer.View.Configuracao
{
    using Sprayer.Core.ViewModel.Configuracao;
    using System.Threading;
    using System.Threading.Tasks;
    using Verion;
    using Verion.Presentation.View;
    using Verion.Presentation.View.UseCase;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InerciaDoCorteDeSecaoAtuador : ContentPageComEntryEdit, PresenterBase<InerciaDoCorteDeSecaoAtuadorViewModel, Void, Void>
    {
        public InerciaDoCorteDeSecaoAtuador(InerciaDoCorteDeSecaoAtuadorViewModel inerciaDoCorteDeSecaoAtuadorViewModel, NavigationController navigationController) : base(navigationController)
        {
            // Setting the binding context before InitializeComponent means the XAML bindings find
            // the view model as soon as they are built.
            BindingContext = ModeloApresentacao = inerciaDoCorteDeSecaoAtuadorViewModel;
            InitializeComponent();
        }

        public InerciaDoCorteDeSecaoAtuadorViewModel ModeloApresentacao { get; }

        public void Dispose()
        {
        }

        public Task<Void> RunAsync(Void input, PresentationExecutionContext context, CancellationToken cancellationToken = default)
        {
            // Returns the view model's task unchanged, so its result, faults and cancellation
            // reach the caller as they are.
            return ModeloApresentacao.RunAsync(input, context, cancellationToken);
        }
    }
}
