/*
 * Confirms a changed spraying setup by sending it to the machine as a message that depends on the
 * controller type. The confirm handler reads TipoControlador and PulverizacaoClone from the shared
 * SprayerViewModel. It casts the clone to the matching data type and sends it on the Bus with the
 * session's device identity. It then reports any returned warning, or reports success and closes
 * the screen. Each handler sets UILivre to false while it runs. The back and success paths both
 * pop the navigation stack and then call Finish with Void.Value.
 */
using Sprayer.Core.Estados;
using Sprayer.Core.ViewModel.PopUp.Avisos;
using Sprayer.Core.ViewModel.Sprayer;
using System.Threading.Tasks;
using System.Windows.Input;
using Verion;
using Verion.Aplicacao.Login.Aplicacao.Login;
using Verion.Domain.Application.Messaging;
using Verion.Maquina.Capacidade.Aplicativos.Mensagens.ModuloPulverizacao.AplicativoSprayer;
using Verion.Maquina.Capacidade.Aplicativos.Mensagens.ModuloPulverizacao.AplicativoSprayer.Dados;
using Verion.Presentation.View;
using Verion.Presentation.View.UseCase;

namespace Sprayer.Core.ViewModel.Configuracao
{
    public class ConfigurarVelocidadeSimulacaoStartViewModel : ModeloApresentacao<Void, Void>
    {
        /// <summary>
        /// Presenter for the speed warning. TaskInformacaoAvisoVelocidade runs it with
        /// PushNoAnimation.
        /// </summary>
        private readonly PresenterBase<AvisoVelocidadeViewModel, Void, Void> avisoVelocidade;
        /// <summary>
        /// Supplies the IdentidadeDispositivo that goes into each Alterar message built in
        /// TaskBtnConfirmar.
        /// </summary>
        private readonly SessaoUsuario sessaoUsuario;

        private readonly SynchronizedCommand comandoBtnVoltar;
        private readonly SynchronizedCommand comandoBtnConfirmar;
        private readonly SynchronizedCommand comandoBtnInformacaoAvisoVelocidade;
        private EstadosDoBotao estadoBtnInformacao;
        private float velocidadeDeSimulacao;

        public ConfigurarVelocidadeSimulacaoStartViewModel(
            Bus bus,
            MessageDialog messageDialog,
            NavigationController navigationController,
            PresenterBase<AvisoVelocidadeViewModel, Void, Void> avisoVelocidade,
            SprayerViewModel sprayerViewModel,
            SessaoUsuario sessaoUsuario
         ) : base(bus, messageDialog, navigationController)
        {
            this.avisoVelocidade = avisoVelocidade;
            SprayerViewModel = sprayerViewModel;
            this.sessaoUsuario = sessaoUsuario;

            // Starts as Normal. TaskInformacaoAvisoVelocidade changes it only for as long as its
            // RunAsync call is awaited.
            EstadoBtnInformacao = EstadosDoBotao.Normal;
            velocidadeDeSimulacao = 0;

            comandoBtnVoltar = new SynchronizedCommand(TaskBtnVoltar);
            comandoBtnConfirmar = new SynchronizedCommand(TaskBtnConfirmar);
            comandoBtnInformacaoAvisoVelocidade = new SynchronizedCommand(TaskInformacaoAvisoVelocidade);
        }

        public override ICommand BtnVoltar => comandoBtnVoltar;
        public override ICommand BtnConfirmar => comandoBtnConfirmar;
        public float VelocidadeDeSimulacao => velocidadeDeSimulacao;
        /// <summary>
        /// Raises PropertyChanged only when the value really changes, so setting the same state
        /// again sends no notification to the view.
        /// </summary>
        public EstadosDoBotao EstadoBtnInformacao
        {
            get => estadoBtnInformacao;
            set
            {
                if (estadoBtnInformacao != value)
                {
                    estadoBtnInformacao = value;
                    OnPropertyChanged();
                }
            }
        }
        public ICommand BtnInformacaoAvisoVelocidade => comandoBtnInformacaoAvisoVelocidade;

        /// <summary>
        /// Holds the shared controller type and the edited PulverizacaoClone that TaskBtnConfirmar
        /// sends.
        /// </summary>
        public SprayerViewModel SprayerViewModel { get; }

        /// <summary>
        /// The button stays Pressionado and the UI stays blocked until the awaited RunAsync task
        /// completes. After that, both are reset.
        /// </summary>
        private async Task TaskInformacaoAvisoVelocidade()
        {
            UILivre = false;
            EstadoBtnInformacao = EstadosDoBotao.Pressionado;

            await NavigationController.RunAsync(avisoVelocidade, NavigationAction.PushNoAnimation);

            EstadoBtnInformacao = EstadosDoBotao.Normal;
            UILivre = true;
        }

        /// <summary>
        /// The screen pops before Finish completes the presentation. UILivre becomes true again
        /// only after both awaits return.
        /// </summary>
        public override async void TaskBtnVoltar()
        {
            UILivre = false;

            await NavigationController.PopAsync().WithSync();
            await Finish(Void.Value).WithSync();

            UILivre = true;
        }

        public async Task TaskBtnConfirmar()
        {
            UILivre = false;

            AvisosSprayer avisosSprayer;
            try
            {
                // Each case casts the clone to the data type of its controller. For example,
                // Simulacao expects a PulverizacaoSimulado and sends AlterarPulverizacaoSimulado.
                // A clone of another type throws InvalidCastException, which the catch below frees
                // and rethrows.
                switch (SprayerViewModel.TipoControlador)
                {

                    case EnumTipoControlador.Comando_COM_retorno_calibrado:
                        var alterarPulverizacaoComRetornoCalibrado = new AlterarPulverizacaoComRetornoCalibrado(sessaoUsuario.IdentidadeDispositivo, (PulverizacaoComRetornoCalibrado)SprayerViewModel.PulverizacaoClone);
                        avisosSprayer = await Bus.Send(alterarPulverizacaoComRetornoCalibrado).NoSync();
                        break;

                    case EnumTipoControlador.Comando_SEM_retorno_calibrado:
                        var alterarPulverizacaoSemRetornoCalibrado = new AlterarPulverizacaoSemRetornoCalibrado(sessaoUsuario.IdentidadeDispositivo, (PulverizacaoSemRetornoCalibrado)SprayerViewModel.PulverizacaoClone);
                        avisosSprayer = await Bus.Send(alterarPulverizacaoSemRetornoCalibrado).NoSync();
                        break;

                    case EnumTipoControlador.Simulacao:
                        var alterarSimulacaoSemRetornoCalibrado = new AlterarPulverizacaoSimulado(sessaoUsuario.IdentidadeDispositivo, (PulverizacaoSimulado)SprayerViewModel.PulverizacaoClone);
                        avisosSprayer = await Bus.Send(alterarSimulacaoSemRetornoCalibrado).NoSync();
                        break;

                    default:
                        // A controller type not listed above fails here, before any message is sent.
                        throw new System.InvalidOperationException("Não possui esse controlador");
                }
            }
            catch
            {
                // A failed send or cast frees the screen again, so the user can go back or retry.
                UILivre = true;
                throw;
            }

            // Enum ToString gives the member name, for example "Simulacao", which prefixes the
            // error text.
            var tipoControlador = SprayerViewModel.TipoControlador.ToString();
            // Any warning other than NENHUM shows the warning and returns. The screen stays open,
            // so the user can correct the setup or go back.
            if (avisosSprayer != AvisosSprayer.NENHUM)
            {
                await MessageDialog.ShowAsync($"{tipoControlador} | Erro ao alterar dose teórica, aviso: {avisosSprayer}").WithSync();
                UILivre = true;
                return;
            }

            // On success the UI is freed before the dialog. On the error path it is freed only
            // after the dialog is awaited.
            UILivre = true;
            await MessageDialog.ShowAsync("Configurações alteradas com sucesso!").WithSync();
            // Success leaves the screen the same way as Voltar: pop, then Finish.
            await NavigationController.PopAsync().WithSync();
            await Finish(Void.Value).WithSync();
        }

        protected override Task OnRunStarting(Void input)
        {
            // Each run of the screen starts with the UI free.
            UILivre = true;
            return base.OnRunStarting(input);
        }
    }
}
