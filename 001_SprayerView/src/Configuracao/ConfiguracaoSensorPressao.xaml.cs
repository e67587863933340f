/*
 * Page that shows a view model as its binding context and hands presenter execution straight to
 * it, so the page only supplies the XAML layout and its title.
 */
using Sprayer.Core.ViewModel.Configuracao;
using Sprayer.View;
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
    public partial class ConfiguracaoSensorPressao : ContentPageComEntryEdit, PresenterBase<ConfiguracaoSensorPressaoViewModel, Verion.Void, Verion.Void>
    {
        public ConfiguracaoSensorPressao(ConfiguracaoSensorPressaoViewModel configuracaoSensorPressaoViewModel, NavigationController navigationController) : base(navigationController)
        {
            // The view model is bound before InitializeComponent, so the XAML bindings find their
            // source as soon as they are built.
            BindingContext = ModeloApresentacao = configuracaoSensorPressaoViewModel;

            InitializeComponent();
        }

        public ConfiguracaoSensorPressaoViewModel ModeloApresentacao { get; }

        /// <summary>
        /// Exposes the page title through the PresenterHandle interface only.
        /// </summary>
        string PresenterHandle.Title => Title;

        /// <summary>
        /// The view model's task is returned as is, so its result, failures and cancellation reach
        /// the caller unchanged.
        /// </summary>
        public Task<Verion.Void> RunAsync(Verion.Void input, PresentationExecutionContext context, CancellationToken cancellationToken = default)
        {
            return ModeloApresentacao.RunAsync(input, context, cancellationToken);
        }

        public void Dispose()
        {
        }
    }
}
