/*
 * Xamarin.Forms page that binds its XAML to a ConfigurarBotoeiraDeTrabalhoViewModel and places an
 * AvisoInverterLeituraDoSensorPopUp over one of its frames. Running the page as a presenter hands
 * the work straight to the view model.
 */
using System.Threading;
using System.Threading.Tasks;
using Verion;
using Verion.Presentation.View;
using Verion.Presentation.View.UseCase;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Sprayer.Core.ViewModel.Configuracao;
using Sprayer.View.PopUp.Avisos;

namespace Sprayer.View.Configuracao
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ConfigurarBotoeiraDeTrabalho : ContentPage, PresenterBase<ConfigurarBotoeiraDeTrabalhoViewModel, Void, Void>
    {
        string PresenterHandle.Title => base.Title;

        public ConfigurarBotoeiraDeTrabalho( ConfigurarBotoeiraDeTrabalhoViewModel configurarBotoeiraDeTrabalhoViewModel, AvisoInverterLeituraDoSensorPopUp avisoInverterLeituraDoSensorPopUp)
        {
            ModeloApresentacao = configurarBotoeiraDeTrabalhoViewModel;

            // The binding context is set before InitializeComponent, so the XAML's bindings
            // resolve against the view model as soon as they are created.
            BindingContext = ModeloApresentacao;
            InitializeComponent();

            // This must come after InitializeComponent, which creates the
            // FrameAvisoInverterLeituraDoSensorPopUp field.
            avisoInverterLeituraDoSensorPopUp.AtualizarPosicao(FrameAvisoInverterLeituraDoSensorPopUp);
        }
        
        public ConfigurarBotoeiraDeTrabalhoViewModel ModeloApresentacao { get; }

        public void Dispose()
        {
            
        }

        /// <summary>
        /// The input, context and cancellation token go to the view model unchanged, and its task
        /// is returned as the page's result.
        /// </summary>
        public Task<Void> RunAsync(Void input, PresentationExecutionContext context, CancellationToken cancellationToken = default(CancellationToken)) 
            => ModeloApresentacao.RunAsync(input, context, cancellationToken);
    }
}
