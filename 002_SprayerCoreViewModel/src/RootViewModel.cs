/*
 * The main screen's state: it exposes the shared SprayerViewModel and session for binding, builds
 * one command per menu pop-up, and keeps the map's zoom and mode. Unlike the base Abrir, the local
 * Abrir only runs the pop-up: no button state, no UILivre lock, and the root's run is not finished
 * when the pop-up returns. Zoom and mode raise PropertyChanged only on a real change.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Sprayer.Core.ViewModel.PopUp;
using Sprayer.Core.ViewModel.Sprayer;
using Verion;
using Verion.Aplicacao.Login.Aplicacao.Login;
using Verion.Domain.Application.Messaging;
using Verion.Presentation.View;
using Verion.Presentation.View.Components;
using Verion.Presentation.View.UseCase;

namespace Sprayer.Core.ViewModel
{
    /// <summary>
    /// Main screen: the map's zoom and view mode, the sprayer's indicators, and the menus that
    /// open from it.
    /// </summary>
    public class RootViewModel : ModeloApresentacao<Void, Void>
    {
        /// <summary>
        /// Starts at 0 with no bounds; each zoom tap adds its step, so "5", "5" and then "-5" leave
        /// 5.
        /// </summary>
        private double guideZoom;
        /// <summary>
        /// Starts in SeguirVeiculo; the toggle sends any mode other than SeguirVeiculo back to it,
        /// so one tap gives Livre and a second follows the vehicle again.
        /// </summary>
        private ModoVisualizacaoMapa guideModoNavegacao = ModoVisualizacaoMapa.SeguirVeiculo;

        public RootViewModel(Bus bus, MessageDialog messageDialog, NavigationController navigationController,
            SprayerViewModel sprayerViewModel, SessaoUsuario sessaoUsuario,
            PresenterBase<SistemaPopUpViewModel, Void, Void> sistemaPopUp,
            PresenterBase<GpsPopUpViewModel, Void, Void> gpsPopUp,
            PresenterBase<ComandoPopUpViewModel, Void, Void> comandoPopUp,
            PresenterBase<ControleDeSecaoPopUpViewModel, Void, Void> controleDeSecaoPopUp,
            PresenterBase<ConfiguracaoTanquePopUpViewModel, Void, Void> configuracaoTanquePopUp,
            PresenterBase<OperacaoTanquePopUpViewModel, Void, Void> operacaoTanquePopUp,
            PresenterBase<RoverPopUpViewModel, Void, Void> roverPopUp,
            PresenterBase<RTKPopUpViewModel, Void, Void> rtkPopUp,
            PresenterBase<PilotoPopUpViewModel, Void, Void> pilotoPopUp)
            : base(bus, messageDialog, navigationController)
        {
            SprayerViewModel = sprayerViewModel;
            SessaoUsuario = sessaoUsuario;
            BtnPopUpSistema = Abrir(sistemaPopUp);
            BtnPopUpGps = Abrir(gpsPopUp);
            BtnPopUpComando = Abrir(comandoPopUp);
            BtnPopUpControleDeSecao = Abrir(controleDeSecaoPopUp);
            BtnPopUpConfiguracaoTanque = Abrir(configuracaoTanquePopUp);
            BtnPopUpOperacaoTanque = Abrir(operacaoTanquePopUp);
            BtnPopUpRover = Abrir(roverPopUp);
            BtnPopUpRTK = Abrir(rtkPopUp);
            BtnPopUpPiloto = Abrir(pilotoPopUp);
            // The step comes as the command's string parameter and goes through int.Parse, so a
            // null or non-numeric parameter throws instead of zooming; this is Xamarin.Forms'
            // Command<string>, not a SynchronizedCommand.
            IGuideZoom = new Xamarin.Forms.Command<string>(passo => GuideZoom += int.Parse(passo));
            IGuideModoNavegacao = new SynchronizedCommand(() => GuideModoNavegacao =
                GuideModoNavegacao == ModoVisualizacaoMapa.SeguirVeiculo ? ModoVisualizacaoMapa.Livre : ModoVisualizacaoMapa.SeguirVeiculo);
        }

        public SprayerViewModel SprayerViewModel { get; }

        public SessaoUsuario SessaoUsuario { get; }

        public ICommand BtnPopUpSistema { get; }
        public ICommand BtnPopUpGps { get; }
        public ICommand BtnPopUpComando { get; }
        public ICommand BtnPopUpControleDeSecao { get; }
        public ICommand BtnPopUpConfiguracaoTanque { get; }
        public ICommand BtnPopUpOperacaoTanque { get; }
        public ICommand BtnPopUpRover { get; }
        public ICommand BtnPopUpRTK { get; }
        public ICommand BtnPopUpPiloto { get; }

        /// <summary>Zoom + and zoom − add their step ("5" or "-5") to the map's zoom.</summary>
        public ICommand IGuideZoom { get; }

        /// <summary>Switches the map between following the vehicle and moving freely.</summary>
        public ICommand IGuideModoNavegacao { get; }

        /// <summary>
        /// Fixed at true; nothing here changes it, so it never raises a change.
        /// </summary>
        public bool GuiderPerspectiva { get; } = true;

        public double GuideZoom
        {
            get => guideZoom;
            set
            {
                if (guideZoom == value) return;
                guideZoom = value;
                OnPropertyChanged();
            }
        }

        public ModoVisualizacaoMapa GuideModoNavegacao
        {
            get => guideModoNavegacao;
            set
            {
                if (guideModoNavegacao == value) return;
                guideModoNavegacao = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Hands the RunAsync task to the command; the root stays on the stack under the pop-up,
        /// and nothing on this path touches UILivre.
        /// </summary>
        private SynchronizedCommand Abrir(Presenter<Void, Void> popUp)
            => new SynchronizedCommand(() => NavigationController.RunAsync(popUp));
    }
}
