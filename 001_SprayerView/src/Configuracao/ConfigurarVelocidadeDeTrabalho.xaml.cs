/*
 * Xamarin.Forms page for configuring working speed: the constructor binds the injected view model,
 * and RunAsync hands execution to that view model.
 */
using System.Threading;
using System.Threading.Tasks;
using Sprayer.Core.ViewModel;
using Sprayer.Core.ViewModel.Configuracao;
using Verion.Presentation.View;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Sprayer.View.Configuracao
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ConfigurarVelocidadeDeTrabalho : ContentPage, IPresenterHandleBase<ConfigurarVelocidadeDeTrabalhoViewModel>
    {
        public ConfigurarVelocidadeDeTrabalho(ConfigurarVelocidadeDeTrabalhoViewModel viewModel)
        {
            // The binding context is set before InitializeComponent so bindings created while
            // loading the XAML resolve against the view model at once.
            BindingContext = ViewModel = viewModel;
            InitializeComponent();
        }

        public ConfigurarVelocidadeDeTrabalhoViewModel ViewModel { get; }

        public void Dispose()
        {
        }

        /// <summary>
        /// The view model produces the result and observes cancellation.
        /// </summary>
        public Task<Verion.Void> RunAsync(Verion.Void input, PresentationExecutionContext context, CancellationToken cancellationToken = default) =>
            ViewModel.RunAsync(input, context, cancellationToken);

        /// <summary>
        /// Exposes the page's own Title through the explicit interface member.
        /// </summary>
        string PresenterHandle.Title => Title;
    }
}
