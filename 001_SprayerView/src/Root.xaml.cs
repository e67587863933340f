/*
 * Acts as a Xamarin.Forms page that serves as the root presenter for a RootViewModel. The
 * constructor receives eleven popups and the view model, and the page binds itself to that view
 * model. RunAsync hands run requests straight to the view model. Each tap handler passes the
 * tapped element to one or more popups through AtualizarPosicao, so each popup can place itself
 * relative to what the user touched. The popups are held for the page's lifetime and reused on
 * every tap.
 */
using System;
using Verion.Presentation.View;
using Verion.Presentation.View.Layout;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Sprayer.View.PopUp;
using Sprayer.Conversor;
using Sprayer.TemplateSelector;
using Sprayer.Core.ViewModel;
using System.Threading.Tasks;
using System.Threading;
using Verion.Presentation.View.UseCase;
using Void = Verion.Void;

namespace Sprayer.View
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Root : ContentPage, PresenterBase<RootViewModel, Void, Void>
    {
        /// <summary>
        /// Each popup comes from the caller and is only stored here; the page neither creates nor
        /// disposes them.
        /// </summary>
        private readonly SistemaPopUp sistemaPopUp;
        private readonly GpsPopUp gpsPopUp;
        private readonly ComandoPopUp comandoPopUp;
        private readonly ComandoAvancadoPopUp comandoAvancadoPopUp;
        private readonly SensorDePressaoPopUp sensorDePressaoPopUp;
        private readonly ControleDeSecaoPopUp controleDeSecaoPopUp;
        private readonly ConfiguracaoTanquePopUp configuracaoTanquePopUp;
        private readonly OperacaoTanquePopUp operacaoTanquePopUp;
        private readonly RoverPopUp roverPopUp;
        private readonly RTKPopUp rtkPopUp;
        private readonly PilotoPopUp pilotoPopUp;

		public Root(SistemaPopUp sistemaPopUp, GpsPopUp gpsPopUp, ComandoPopUp comandoPopUp, ComandoAvancadoPopUp comandoAvancadoPopUp, SensorDePressaoPopUp sensorDePressaoPopUp, ControleDeSecaoPopUp controleDeSecaoPopUp, ConfiguracaoTanquePopUp configuracaoTanquePopUp, OperacaoTanquePopUp operacaoTanquePopUp, RoverPopUp roverPopUp, RTKPopUp rtkPopUp, PilotoPopUp pilotoPopUp, RootViewModel viewModel)
		{
            this.sistemaPopUp = sistemaPopUp;
            this.gpsPopUp = gpsPopUp;
            this.comandoPopUp = comandoPopUp;
            this.comandoAvancadoPopUp = comandoAvancadoPopUp;
            this.sensorDePressaoPopUp = sensorDePressaoPopUp;
            this.controleDeSecaoPopUp = controleDeSecaoPopUp;
            this.configuracaoTanquePopUp = configuracaoTanquePopUp;
            this.operacaoTanquePopUp = operacaoTanquePopUp;
            this.roverPopUp = roverPopUp;
            this.rtkPopUp = rtkPopUp;
            this.pilotoPopUp = pilotoPopUp;

            // The binding context is set before InitializeComponent so XAML bindings already see
            // the view model when the elements are built; BindingContext and ModeloApresentacao
            // then refer to the same object.
            BindingContext = ModeloApresentacao = viewModel;

            InitializeComponent();
		}

        public RootViewModel ModeloApresentacao
        {
            get;
        }

        /// <summary>
        /// Left empty because the page holds nothing of its own to release; the injected popups are
        /// not disposed here.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Passes input, context and token through unchanged and returns whatever the view model
        /// yields, so cancellation and failures surface from the view model.
        /// </summary>
        public async Task<Void> RunAsync(Void input, PresentationExecutionContext context, CancellationToken cancellationToken = default)
        {
            return await ModeloApresentacao.RunAsync(input, context, cancellationToken);
        }

        /// <summary>
        /// The cast assumes the handler is attached to a VisualElement; any other sender makes it
        /// throw InvalidCastException.
        /// </summary>
        void TapConfiguracaoSistema(System.Object sender, System.EventArgs e)
        {
            sistemaPopUp.AtualizarPosicao((VisualElement)sender);
        }

        void TapConfiguracaoGps(System.Object sender, System.EventArgs e)
        {
            gpsPopUp.AtualizarPosicao((VisualElement)sender);
        }

        /// <summary>
        /// One tap repositions several command-related popups against the same tapped element, in
        /// the order written.
        /// </summary>
        void TapConfiguracaoComando(System.Object sender, System.EventArgs e)
        {
            comandoPopUp.AtualizarPosicao((VisualElement)sender);
            comandoAvancadoPopUp.AtualizarPosicao((VisualElement)sender);
            sensorDePressaoPopUp.AtualizarPosicao((VisualElement)sender);
            controleDeSecaoPopUp.AtualizarPosicao((VisualElement)sender);
            comandoPopUp.AtualizarPosicao((VisualElement)sender);
        }

        void TapConfiguracaoTanque(System.Object sender, System.EventArgs e)
        {
            configuracaoTanquePopUp.AtualizarPosicao((VisualElement)sender);
        }

        /// <summary>
        /// This handler responds to a tap on the tank frame and repositions the tank operation
        /// popup rather than a configuration one.
        /// </summary>
        void TapFrameTanque(System.Object sender, System.EventArgs e)
        {
            operacaoTanquePopUp.AtualizarPosicao((VisualElement)sender);
        }

        void TapConfiguracaoRover(System.Object sender, System.EventArgs e)
        {
            roverPopUp.AtualizarPosicao((VisualElement)sender);
        }


        void TapConfiguracaoRTK(System.Object sender, System.EventArgs e)
        {
            rtkPopUp.AtualizarPosicao((VisualElement)sender);
        }

        void TapConfiguracaoPiloto(System.Object sender, System.EventArgs e)
        {
            pilotoPopUp.AtualizarPosicao((VisualElement)sender);
        }
    }
}
