/*
 * A page that shows its view model's screen and hands the presentation run to that view model,
 * which supplies the awaited result. The constructor sets the binding context before the markup
 * loads.
 */
using Sprayer.Core.ViewModel;
using Sprayer.Core.ViewModel.Configuracao;
using System;
using System.Threading;
using System.Threading.Tasks;
using Verion;
using Verion.Presentation.View;
using Verion.Presentation.View.UseCase;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Void = Verion.Void;

namespace Sprayer.View.Configuracao
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ConfigurarSensorDeTrabalho : ContentPage, IPresenterHandleBase<ConfigurarSensorDeTrabalhoViewModel>
    {
        public ConfigurarSensorDeTrabalho(ConfigurarSensorDeTrabalhoViewModel viewModel)
        {
            // The binding context is set before InitializeComponent, so the loaded bindings
            // resolve against this view model.
            BindingContext = ViewModel = viewModel;
           
            InitializeComponent();
        }

        public ConfigurarSensorDeTrabalhoViewModel ViewModel { get; }

        /// <summary>
        /// Explicit interface member returning the page's own Title.
        /// </summary>
        string PresenterHandle.Title => base.Title;

        public void Dispose()
        {
        }

        public Task<Void> RunAsync(Void input, PresentationExecutionContext context, CancellationToken cancellationToken = default)
        {
            // The page only forwards the run; completion and cancellation come from the view
            // model's task.
            return ViewModel.RunAsync(input, context, cancellationToken);
        }
    }
}
