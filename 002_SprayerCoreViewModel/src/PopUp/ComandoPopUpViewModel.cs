/*
 * Runs the main command pop-up with five buttons. Two lead to further pop-ups (advanced command
 * and pressure sensor), and three lead to screens for calibration testing, flowmeter pulses and
 * manual actuation. Each button's Task handler follows the same steps: it clears UILivre, sets its
 * own EstadosDoBotao property to Pressionado, pops the current navigation entry, pushes its
 * presenter with RunAsync, finishes this presenter, and then resets the button to Normal and
 * UILivre to true. Because the advanced command button pushes ComandoAvancadoPopUpViewModel, which
 * applies the same pop-then-push pattern, a chain of menus replaces one pop-up with the next.
 * BtnVoltar only pops and finishes, BtnConfirmar does no navigation, and OnRunStarting re-enables
 * UILivre on each run.
 */
using Sprayer.Core.Estados;
using Sprayer.Core.ViewModel.Acionamento;
using Sprayer.Core.ViewModel.Configuracao;
using Sprayer.Core.ViewModel.Teste;

using System.Threading.Tasks;
using System.Windows.Input;
using Verion;
using Verion.Domain.Application.Messaging;
using Verion.Presentation.View;
using Verion.Presentation.View.UseCase;

namespace Sprayer.Core.ViewModel.PopUp
{
    public class ComandoPopUpViewModel : ModeloApresentacao<Void, Void>
    {
        /// <summary>
        /// These two presenters are the nested pop-ups: the advanced command pop-up and the
        /// pressure sensor pop-up, each pushed by its own button.
        /// </summary>
        private readonly PresenterBase<ComandoAvancadoPopUpViewModel, Void, Void> comandoAvancadoPopUp;
        private readonly PresenterBase<SensorDePressaoPopUpViewModel, Void, Void> sensorDePressaoPopUp;

        /// <summary>
        /// These presenters are the ordinary screens reached from this menu. Each is paired with
        /// one button handler and one state property.
        /// </summary>
        private readonly PresenterBase<PulsosFluxometroDoComandoViewModel, Void, Void> pulsosFluxometroDoComandoViewModel;
        private readonly PresenterBase<TesteDeCalibracaoDoComandoInformacaoViewModel, Void, Void> testeDeCalibracaoDoComandoInformacaoViewModel;
        private readonly PresenterBase<AcionamentoManualDoComandoViewModel, Void, Void> acionamentoManualDoComandoViewModel;

        /// <summary>
        /// There is one command per button, each wrapping the handler with the matching name. The
        /// public ICommand properties expose these same instances.
        /// </summary>
        private readonly SynchronizedCommand comandoBtnPopUpComandoAvancado;
        private readonly SynchronizedCommand comandoBtnPopUpSensorDePressao;
        private readonly SynchronizedCommand comandoBtnTesteDeCalibracao;
        private readonly SynchronizedCommand comandoBtnPulsosDoFluxometro;
        private readonly SynchronizedCommand comandoBtnAcionamentoManual;
        private readonly SynchronizedCommand comandoBtnVoltar;
        private readonly SynchronizedCommand comandoBtnConfirmar;

        /// <summary>
        /// These five fields back the five state properties. Each starts at the enum default and
        /// only its own handler changes it.
        /// </summary>
        private EstadosDoBotao estadoTesteDeCalibracao;
        private EstadosDoBotao estadoPulsosDoFluxometro;
        private EstadosDoBotao estadoSensorDePressao;
        private EstadosDoBotao estadoAcionamentoManual;
        private EstadosDoBotao estadoConfiguracaoAvancada;

        /// <summary>
        /// Only stores the injected presenters and builds the commands. Nothing is navigated until
        /// a command runs.
        /// </summary>
        public ComandoPopUpViewModel(
            Bus bus,
            MessageDialog messageDialog,
            NavigationController navigationController,
            PresenterBase<ComandoAvancadoPopUpViewModel, Void, Void> comandoAvancadoPopUp,
            PresenterBase<SensorDePressaoPopUpViewModel, Void, Void> sensorDePressaoPopUp,
            PresenterBase<PulsosFluxometroDoComandoViewModel, Void, Void> pulsosFluxometroDoComandoViewModel,
            PresenterBase<TesteDeCalibracaoDoComandoInformacaoViewModel, Void, Void> testeDeCalibracaoDoComandoInformacaoViewModel,
            PresenterBase<AcionamentoManualDoComandoViewModel, Void, Void> acionamentoManualDoComandoViewModel)
            : base(bus, messageDialog, navigationController)
        {

            this.comandoAvancadoPopUp = comandoAvancadoPopUp;
            this.sensorDePressaoPopUp = sensorDePressaoPopUp;

            this.pulsosFluxometroDoComandoViewModel = pulsosFluxometroDoComandoViewModel;
            this.testeDeCalibracaoDoComandoInformacaoViewModel = testeDeCalibracaoDoComandoInformacaoViewModel;
            this.acionamentoManualDoComandoViewModel = acionamentoManualDoComandoViewModel;

            comandoBtnPopUpComandoAvancado = new SynchronizedCommand(TaskBtnPopUpComandoAvancado);
            comandoBtnPopUpSensorDePressao = new SynchronizedCommand(TaskBtnPopUpSensorDePressao);
            comandoBtnTesteDeCalibracao = new SynchronizedCommand(TaskBtnTesteDeCalibracao);
            comandoBtnPulsosDoFluxometro = new SynchronizedCommand(TaskBtnPulsosDoFluxometro);
            comandoBtnAcionamentoManual = new SynchronizedCommand(TaskBtnAcionamentoManual);
            comandoBtnVoltar = new SynchronizedCommand(TaskBtnVoltar);
            comandoBtnConfirmar = new SynchronizedCommand(TaskBtnConfirmar);

        }

        /// <summary>
        /// These override base properties, so a view bound through the base type gets this class's
        /// back and confirm commands.
        /// </summary>
        public override ICommand BtnVoltar => comandoBtnVoltar;
        public override ICommand BtnConfirmar => comandoBtnConfirmar;

        public ICommand BtnPopUpComandoAvancado => comandoBtnPopUpComandoAvancado;
        public ICommand BtnPopUpSensorDePressao => comandoBtnPopUpSensorDePressao;
        public ICommand BtnTesteDeCalibracao => comandoBtnTesteDeCalibracao;
        public ICommand BtnPulsosDoFluxometro => comandoBtnPulsosDoFluxometro;
        public ICommand BtnAcionamentoManual => comandoBtnAcionamentoManual;

        /// <summary>
        /// As with the other state properties, the setter notifies only on a real change. A full
        /// press therefore raises two notifications, one for Pressionado and one for Normal.
        /// </summary>
        public EstadosDoBotao EstadoTesteDeCalibracao
        {
            get
            {
                return estadoTesteDeCalibracao;
            }

            set
            {
                if (estadoTesteDeCalibracao != value)
                {
                    estadoTesteDeCalibracao = value;
                    OnPropertyChanged(nameof(EstadoTesteDeCalibracao));
                }
            }
        }

        /// <summary>
        /// The change check keeps a repeated assignment of the same state from raising a second
        /// PropertyChanged.
        /// </summary>
        public EstadosDoBotao EstadoPulsosDoFluxometro
        {
            get
            {
                return estadoPulsosDoFluxometro;
            }

            set
            {
                if (estadoPulsosDoFluxometro != value)
                {
                    estadoPulsosDoFluxometro = value;
                    OnPropertyChanged(nameof(EstadoPulsosDoFluxometro));
                }
            }
        }

        /// <summary>
        /// Driven only by TaskBtnPopUpSensorDePressao.
        /// </summary>
        public EstadosDoBotao EstadoSensorDePressao
        {
            get
            {
                return estadoSensorDePressao;
            }

            set
            {
                if (estadoSensorDePressao != value)
                {
                    estadoSensorDePressao = value;
                    OnPropertyChanged(nameof(EstadoSensorDePressao));
                }
            }
        }

        /// <summary>
        /// Driven only by TaskBtnAcionamentoManual.
        /// </summary>
        public EstadosDoBotao EstadoAcionamentoManual
        {
            get
            {
                return estadoAcionamentoManual;
            }

            set
            {
                if (estadoAcionamentoManual != value)
                {
                    estadoAcionamentoManual = value;
                    OnPropertyChanged(nameof(EstadoAcionamentoManual));
                }
            }
        }

        /// <summary>
        /// Driven only by TaskBtnPopUpComandoAvancado, even though its name differs from the
        /// command's.
        /// </summary>
        public EstadosDoBotao EstadoConfiguracaoAvancada
        {
            get
            {
                return estadoConfiguracaoAvancada;
            }

            set
            {
                if (estadoConfiguracaoAvancada != value)
                {
                    estadoConfiguracaoAvancada = value;
                    OnPropertyChanged(nameof(EstadoConfiguracaoAvancada));
                }
            }
        }

        /// <summary>
        /// Popping first removes this pop-up's entry before the advanced pop-up is pushed. Finish
        /// is reached only after the task from RunAsync completes, so the button stays Pressionado
        /// and UILivre stays false for that whole time. An exception in any await skips the reset
        /// lines.
        /// </summary>
        public async Task TaskBtnPopUpComandoAvancado()
        {
            UILivre = false;

            EstadoConfiguracaoAvancada = EstadosDoBotao.Pressionado;

            await NavigationController.PopAsync();
            await NavigationController.RunAsync<Void>(comandoAvancadoPopUp, NavigationAction.Push);

            await this.Finish(Void.Value);
            EstadoConfiguracaoAvancada = EstadosDoBotao.Normal;

            UILivre = true;
        }

        /// <summary>
        /// Same steps as TaskBtnPopUpComandoAvancado, but it pushes the pressure sensor pop-up and
        /// uses EstadoSensorDePressao.
        /// </summary>
        public async Task TaskBtnPopUpSensorDePressao()
        {
            UILivre = false;

            EstadoSensorDePressao = EstadosDoBotao.Pressionado;

            await NavigationController.PopAsync();
            await NavigationController.RunAsync<Void>(sensorDePressaoPopUp, NavigationAction.Push);

            await this.Finish(Void.Value);
            EstadoSensorDePressao = EstadosDoBotao.Normal;

            UILivre = true;
        }

        /// <summary>
        /// Same steps as the other button handlers, but it pushes the calibration test information
        /// presenter and uses EstadoTesteDeCalibracao.
        /// </summary>
        public async Task TaskBtnTesteDeCalibracao()
        {
            UILivre = false;

            EstadoTesteDeCalibracao = EstadosDoBotao.Pressionado;

            await NavigationController.PopAsync();
            await NavigationController.RunAsync<Void>(testeDeCalibracaoDoComandoInformacaoViewModel, NavigationAction.Push);

            await this.Finish(Void.Value);
            EstadoTesteDeCalibracao = EstadosDoBotao.Normal;

            UILivre = true;
        }

        /// <summary>
        /// Same steps as the other button handlers, but it pushes the flowmeter pulses presenter
        /// and uses EstadoPulsosDoFluxometro.
        /// </summary>
        public async Task TaskBtnPulsosDoFluxometro()
        {
            UILivre = false;

            EstadoPulsosDoFluxometro = EstadosDoBotao.Pressionado;
            
            await NavigationController.PopAsync();
            await NavigationController.RunAsync<Void>(pulsosFluxometroDoComandoViewModel, NavigationAction.Push);

            await this.Finish(Void.Value);
            EstadoPulsosDoFluxometro = EstadosDoBotao.Normal;

            UILivre = true;
        }

        /// <summary>
        /// Same steps as the other button handlers, but it pushes the manual actuation presenter
        /// and uses EstadoAcionamentoManual.
        /// </summary>
        public async Task TaskBtnAcionamentoManual()
        {
            UILivre = false;

            EstadoAcionamentoManual = EstadosDoBotao.Pressionado;

            await NavigationController.PopAsync();
            await NavigationController.RunAsync<Void>(acionamentoManualDoComandoViewModel, NavigationAction.Push);

            await this.Finish(Void.Value);
            EstadoAcionamentoManual = EstadosDoBotao.Normal;

            UILivre = true;
        }

        /// <summary>
        /// The back action pops and finishes without pushing a new screen. As an async void method
        /// it cannot be awaited by its caller, and an exception in either await leaves UILivre
        /// false.
        /// </summary>
        public override async void TaskBtnVoltar()
        {
            UILivre = false;

            await NavigationController.PopAsync().WithSync();

            await this.Finish(Void.Value).WithSync();

            UILivre = true;
        }

        /// <summary>
        /// Does no navigation and changes no button state. The net effect on UILivre is true, and
        /// it returns an already completed task.
        /// </summary>
        public Task TaskBtnConfirmar()
        {
            UILivre = false;

            UILivre = true;
            return Task.CompletedTask;
        }
        /// <summary>
        /// Puts UILivre back to true before the base start logic on every run, so the menu opens
        /// usable regardless of how an earlier run ended.
        /// </summary>
        protected override Task OnRunStarting(Void input)
        {

            UILivre = true;
            return base.OnRunStarting(input);
        }
    }
}
