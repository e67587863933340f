/*
 * Drives a settings screen with four buttons that each push a separate sub-screen, a checkbox for
 * the central-section offset, a brief-press notice button, and back and confirm actions. The
 * sub-screen handlers clear UILivre, mark their button Pressionado and await the pushed
 * sub-screen. They then restore Normal and set UILivre again. The checkbox writes straight into
 * SprayerViewModel.PulverizacaoClone and keeps the offset button's state in step with that flag.
 * Confirm picks a bus message by SprayerViewModel.TipoControlador and sends the clone in it. It
 * pops and finishes the screen only when the send returns the default result.
 */
using System.Threading.Tasks;
using System.Windows.Input;
// ReSharper disable InconsistentNaming

namespace Sprayer.Core.ViewModel.Configuracao
{
    using global::Verion;
    using global::Verion.Aplicacao.Login.Aplicacao.Login;
    using global::Verion.Domain.Application.Messaging;
    using global::Verion.Presentation.View;
    using global::Verion.Presentation.View.UseCase;
    using Estados;
    using ViewModel.Sprayer;

    public class ConfigurarSecoesViewModel : ModeloApresentacao<Void, Void>
    {
        /// <summary>
        /// Presenters run by the four sub-screen buttons; each is pushed on top of this screen
        /// through NavigationController.RunAsync and awaited.
        /// </summary>
        private readonly PresenterBase<LarguraDasSecoesViewModel, Void, Void> larguraDasSecoesViewModel;
        private readonly PresenterBase<DistanciaEntreGpsEaAplicacaoViewModel, Void, Void> distanciaEntreGpsEaAplicacaoViewModel;
        private readonly PresenterBase<InerciaDoCorteDasSecoesViewModel, Void, Void> inerciaDoCorteDasSecoesViewModel;
        private readonly PresenterBase<DistanciaEntreGpsEaSecaoCentralViewModel, Void, Void> distanciaEntreGpsEaSecaoCentralViewModel;
        /// <summary>
        /// Supplies IdentidadeDispositivo, which goes into each message Confirm sends.
        /// </summary>
        private readonly SessaoUsuario sessaoUsuario;


        #region Variáveis 

        /// <summary>
        /// Each command wraps one handler below and is exposed through a matching ICommand
        /// property; all are built with SynchronizationBehavior.ContinueOnUiThread.
        /// </summary>
        private readonly SynchronizedCommand comandoBtnLarguraDasSecoes;
        private readonly SynchronizedCommand comandoBtnDistanciaEntreOGpsEAAplicacao;
        private readonly SynchronizedCommand comandoBtnInerciaDoCorteDeSecao;
        private readonly SynchronizedCommand comandoBtnDeslocamentoDaSecaoCentral;
        private readonly SynchronizedCommand comandoBtnAviso;
        private readonly SynchronizedCommand comandoBtnVoltar;
        private readonly SynchronizedCommand comandoBtnConfirmar;

        /// <summary>
        /// Backing fields for the bound button states; they are changed through their properties so
        /// the view is notified.
        /// </summary>
        private EstadosDoBotao estadoBtnLarguraDasSecoes;
        private EstadosDoBotao estadoBtnDistanciaEntreOGpsEAAplicacao;
        private EstadosDoBotao estadoBtnInerciaDoCoroteDeSecao;
        private EstadosDoBotao estadoBtnDeslocamentoDaSecaoCentral;
        private EstadosDoBotao estadoBtnAviso;

        #endregion

        /// <summary>
        /// Stores the sub-screen presenters and the shared SprayerViewModel, sets the width,
        /// distance, inertia and notice buttons to Normal, and creates one command per handler.
        /// SprayerViewModel is assigned before the offset button state is computed, since that
        /// computation reads its clone.
        /// </summary>
        public ConfigurarSecoesViewModel(
            Bus bus
            , MessageDialog messageDialog
            , NavigationController navigationController
            , PresenterBase<LarguraDasSecoesViewModel, Void, Void> larguraDasSecoesViewModel
            , PresenterBase<DistanciaEntreGpsEaAplicacaoViewModel, Void, Void> distanciaEntreGpsEaAplicacaoViewModel
            , PresenterBase<InerciaDoCorteDasSecoesViewModel, Void, Void> inerciaDoCorteDasSecoesViewModel
            , PresenterBase<DistanciaEntreGpsEaSecaoCentralViewModel, Void, Void> distanciaEntreGpsEaSecaoCentralViewModel
            , SprayerViewModel sprayerViewModel
            , SessaoUsuario sessaoUsuario
        )
            : base(bus, messageDialog, navigationController)
        {
            this.larguraDasSecoesViewModel = larguraDasSecoesViewModel;
            this.distanciaEntreGpsEaAplicacaoViewModel = distanciaEntreGpsEaAplicacaoViewModel;
            this.inerciaDoCorteDasSecoesViewModel = inerciaDoCorteDasSecoesViewModel;
            this.distanciaEntreGpsEaSecaoCentralViewModel = distanciaEntreGpsEaSecaoCentralViewModel;
            this.SprayerViewModel = sprayerViewModel;
            this.sessaoUsuario = sessaoUsuario;

            this.EstadoBtnLarguraDasSecoes = EstadosDoBotao.Normal;
            this.EstadoBtnDistanciaEntreOGpsEAAplicacao = EstadosDoBotao.Normal;
            this.EstadoBtnInerciaDoCoroteDeSecao = EstadosDoBotao.Normal;
            // The offset button is usable only while the clone's offset flag is on.
            this.EstadoBtnDeslocamentoDaSecaoCentral = this.SprayerViewModel.PulverizacaoClone.SecoesDeslocamentoDaSecaoCentral ? EstadosDoBotao.Normal : EstadosDoBotao.Desabilitado;
            EstadoBtnAviso = EstadosDoBotao.Normal;

            this.comandoBtnLarguraDasSecoes = new SynchronizedCommand(TaskBtnLarguraDasSecoes, SynchronizationBehavior.ContinueOnUiThread, true);
            this.comandoBtnDistanciaEntreOGpsEAAplicacao = new SynchronizedCommand(TaskBtnDistanciaEntreOGpsEAAplicacao, SynchronizationBehavior.ContinueOnUiThread, true);
            this.comandoBtnInerciaDoCorteDeSecao = new SynchronizedCommand(TaskBtnInerciaDoCorteDeSecao, SynchronizationBehavior.ContinueOnUiThread, true);
            this.comandoBtnDeslocamentoDaSecaoCentral = new SynchronizedCommand(TaskBtnDeslocamentoDaSecaoCentral, SynchronizationBehavior.ContinueOnUiThread, true);
            this.comandoBtnVoltar = new SynchronizedCommand(TaskBtnVoltar, SynchronizationBehavior.ContinueOnUiThread, true);
            this.comandoBtnConfirmar = new SynchronizedCommand(TaskBtnConfirmar, SynchronizationBehavior.ContinueOnUiThread, true);
            this.comandoBtnAviso = new SynchronizedCommand(TaskBtnAviso, SynchronizationBehavior.ContinueOnUiThread, true);
        }

        #region Propriedades Binding

        /// <summary>
        /// Has no field of its own: it reads and writes SecoesDeslocamentoDaSecaoCentral on the
        /// clone, so a change made to that flag elsewhere shows here on the next get.
        /// </summary>
        public bool CheckBoxDeslocamentoSecaoCentral
        {
            get => SprayerViewModel.PulverizacaoClone.SecoesDeslocamentoDaSecaoCentral;
            set
            {
                // Setting the current value returns at once, with no change notification and no
                // button update.
                if (CheckBoxDeslocamentoSecaoCentral == value)
                    return;

                if (value != SprayerViewModel.PulverizacaoClone.SecoesDeslocamentoDaSecaoCentral)
                {
                    SprayerViewModel.PulverizacaoClone.SecoesDeslocamentoDaSecaoCentral = value;
                    // Mirrors the flag into the offset button: unchecking sets Desabilitado,
                    // checking sets Normal.
                    if (!SprayerViewModel.PulverizacaoClone.SecoesDeslocamentoDaSecaoCentral)
                        EstadoBtnDeslocamentoDaSecaoCentral = EstadosDoBotao.Desabilitado;
                    else
                        EstadoBtnDeslocamentoDaSecaoCentral = EstadosDoBotao.Normal;
                }

                // Raised after both the clone and the button state are updated, so a binding that
                // re-reads sees both new values.
                OnPropertyChanged(nameof(CheckBoxDeslocamentoSecaoCentral));
            }
        }

        /// <summary>
        /// Bound commands; each returns the instance created in the constructor.
        /// </summary>
        public ICommand BtnLarguraDasSecoes => comandoBtnLarguraDasSecoes;

        public ICommand BtnDistanciaEntreOGpsEAAplicacao => comandoBtnDistanciaEntreOGpsEAAplicacao;

        public ICommand BtnInerciaDoCorteDeSecao => comandoBtnInerciaDoCorteDeSecao;

        public ICommand BtnDeslocamentoDaSecaoCentral => comandoBtnDeslocamentoDaSecaoCentral;

        public ICommand BtnAviso => comandoBtnAviso;

        public override ICommand BtnVoltar => comandoBtnVoltar;
        public override ICommand BtnConfirmar => comandoBtnConfirmar;

        /// <summary>
        /// Each state property stores the new value and raises PropertyChanged only when it differs
        /// from the current one.
        /// </summary>
        public EstadosDoBotao EstadoBtnLarguraDasSecoes
        {
            get => estadoBtnLarguraDasSecoes;
            set
            {
                if (estadoBtnLarguraDasSecoes == value)
                    return;

                estadoBtnLarguraDasSecoes = value;
                OnPropertyChanged(nameof(EstadoBtnLarguraDasSecoes));
            }
        }

        public EstadosDoBotao EstadoBtnDistanciaEntreOGpsEAAplicacao
        {
            get => estadoBtnDistanciaEntreOGpsEAAplicacao;
            set
            {
                if (estadoBtnDistanciaEntreOGpsEAAplicacao == value)
                    return;

                estadoBtnDistanciaEntreOGpsEAAplicacao = value;
                OnPropertyChanged(nameof(EstadoBtnDistanciaEntreOGpsEAAplicacao));
            }
        }

        public EstadosDoBotao EstadoBtnInerciaDoCoroteDeSecao
        {
            get => estadoBtnInerciaDoCoroteDeSecao;
            set
            {
                if (estadoBtnInerciaDoCoroteDeSecao == value)
                    return;

                estadoBtnInerciaDoCoroteDeSecao = value;
                OnPropertyChanged(nameof(EstadoBtnInerciaDoCoroteDeSecao));
            }
        }

        public EstadosDoBotao EstadoBtnDeslocamentoDaSecaoCentral
        {
            get => estadoBtnDeslocamentoDaSecaoCentral;
            set
            {
                if (estadoBtnDeslocamentoDaSecaoCentral == value)
                    return;

                estadoBtnDeslocamentoDaSecaoCentral = value;
                OnPropertyChanged(nameof(EstadoBtnDeslocamentoDaSecaoCentral));
            }
        }

        public EstadosDoBotao EstadoBtnAviso
        {
            get => estadoBtnAviso;
            set
            {
                if (estadoBtnAviso == value)
                    return;

                estadoBtnAviso = value;
                OnPropertyChanged(nameof(EstadoBtnAviso));
            }
        }

        /// <summary>
        /// Shared view model: its PulverizacaoClone holds the offset flag set here and is the data
        /// Confirm sends, and its TipoControlador selects the message type.
        /// </summary>
        public SprayerViewModel SprayerViewModel { get; }
        #endregion

        /// <summary>
        /// Locks the UI and shows the button as pressed while the width sub-screen runs. This
        /// screen stays open after it returns. The button is restored to Normal only after the
        /// await, so a throw leaves it pressed and the UI locked.
        /// </summary>
        public async Task TaskBtnLarguraDasSecoes()
        {
            UILivre = false;
            EstadoBtnLarguraDasSecoes = EstadosDoBotao.Pressionado;
            await NavigationController.RunAsync(this.larguraDasSecoesViewModel, NavigationAction.Pushed);
            EstadoBtnLarguraDasSecoes = EstadosDoBotao.Normal;
            UILivre = true;
        }

        /// <summary>
        /// Same sequence as the width button, for the GPS-to-application distance sub-screen; the
        /// button stays Pressionado until the pushed screen returns.
        /// </summary>
        public async Task TaskBtnDistanciaEntreOGpsEAAplicacao()
        {
            UILivre = false;
            EstadoBtnDistanciaEntreOGpsEAAplicacao = EstadosDoBotao.Pressionado;
            await NavigationController.RunAsync(this.distanciaEntreGpsEaAplicacaoViewModel, NavigationAction.Pushed);
            EstadoBtnDistanciaEntreOGpsEAAplicacao = EstadosDoBotao.Normal;
            UILivre = true;
        }

        /// <summary>
        /// Same sequence for the section-cut inertia sub-screen.
        /// </summary>
        public async Task TaskBtnInerciaDoCorteDeSecao()
        {
            UILivre = false;
            EstadoBtnInerciaDoCoroteDeSecao = EstadosDoBotao.Pressionado;
            await NavigationController.RunAsync(this.inerciaDoCorteDasSecoesViewModel, NavigationAction.Pushed);
            EstadoBtnInerciaDoCoroteDeSecao = EstadosDoBotao.Normal;
            UILivre = true;
        }

        /// <summary>
        /// Same sequence for the GPS-to-central-section sub-screen; the view can start it only
        /// while this button is not Desabilitado.
        /// </summary>
        public async Task TaskBtnDeslocamentoDaSecaoCentral()
        {
            UILivre = false;
            EstadoBtnDeslocamentoDaSecaoCentral = EstadosDoBotao.Pressionado;
            await NavigationController.RunAsync(this.distanciaEntreGpsEaSecaoCentralViewModel, NavigationAction.Pushed);
            EstadoBtnDeslocamentoDaSecaoCentral = EstadosDoBotao.Normal;
            UILivre = true;
        }

        /// <summary>
        /// Visual feedback only: the button shows Pressionado for 200 ms, then Normal, with UILivre
        /// cleared meanwhile; nothing is opened or sent.
        /// </summary>
        private async Task TaskBtnAviso()
        {
            UILivre = false;
            EstadoBtnAviso = EstadosDoBotao.Pressionado;

            await Task.Delay(200);

            EstadoBtnAviso = EstadosDoBotao.Normal;
            UILivre = true;
        }

        /// <summary>
        /// Pops this screen, then ends its run with Finish; as an async void override its caller
        /// cannot await it, and UILivre is set again only after both awaits finish.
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

            // Read once to choose the branch; for example Simulacao builds
            // AlterarPulverizacaoSimulado from the clone and sends that.
            var estRes = SprayerViewModel.TipoControlador;
            try
            {
                switch (estRes)
                {
                    case EnumTipoControlador.Comando_COM_retorno_calibrado:
                        // The clone is cast through object, so the type is checked at run time; if
                        // it is not a PulverizacaoComRetornoCalibrado the cast throws and the
                        // catch frees the UI before rethrowing.
                        var enviarAlterarPulverizacaoComRetornoCalibrado = new Verion.Maquina.Capacidade.Aplicativos.Mensagens.ModuloPulverizacao.AplicativoSprayer.AlterarPulverizacaoComRetornoCalibrado(sessaoUsuario.IdentidadeDispositivo, (Verion.Maquina.Capacidade.Aplicativos.Mensagens.ModuloPulverizacao.AplicativoSprayer.Dados.PulverizacaoComRetornoCalibrado)(object)SprayerViewModel.PulverizacaoClone);
                        var avisosComRetornoCalibrado = await Bus.Send(enviarAlterarPulverizacaoComRetornoCalibrado, default).NoSync();
                        // Read again after the send, so the error text names the controller type
                        // current at that moment.
                        estRes = SprayerViewModel.TipoControlador;
                        // Any non-default result from Send is a warning: it is shown, UILivre is
                        // set, and the method returns without popping, leaving the user on this
                        // screen.
                        if (avisosComRetornoCalibrado != default)
                        {
                            await MessageDialog.ShowAsync($"{estRes} | Erro ao alterar dose teórica, aviso: {avisosComRetornoCalibrado.ToString()}").WithSync();
                            UILivre = true;
                            return;
                        }
                        break;
                    case EnumTipoControlador.Comando_SEM_retorno_calibrado:
                        // Same steps as the calibrated-return branch, with the clone cast to
                        // PulverizacaoSemRetornoCalibrado.
                        var enviarAlterarPulverizacaoSemRetornoCalibrado = new Verion.Maquina.Capacidade.Aplicativos.Mensagens.ModuloPulverizacao.AplicativoSprayer.AlterarPulverizacaoSemRetornoCalibrado(sessaoUsuario.IdentidadeDispositivo, (Verion.Maquina.Capacidade.Aplicativos.Mensagens.ModuloPulverizacao.AplicativoSprayer.Dados.PulverizacaoSemRetornoCalibrado)(object)SprayerViewModel.PulverizacaoClone);
                        var avisosSemRetornoCalibrado = await Bus.Send(enviarAlterarPulverizacaoSemRetornoCalibrado, default).NoSync();
                        estRes = SprayerViewModel.TipoControlador;
                        if (avisosSemRetornoCalibrado != default)
                        {
                            await MessageDialog.ShowAsync($"{estRes} | Erro ao alterar dose teórica, aviso: {avisosSemRetornoCalibrado.ToString()}").WithSync();
                            UILivre = true;
                            return;
                        }
                        break;
                    case EnumTipoControlador.Simulacao:
                        // Same steps again, with the clone cast to PulverizacaoSimulado.
                        var enviarAlterarSimulacao = new Verion.Maquina.Capacidade.Aplicativos.Mensagens.ModuloPulverizacao.AplicativoSprayer.AlterarPulverizacaoSimulado(sessaoUsuario.IdentidadeDispositivo, (Verion.Maquina.Capacidade.Aplicativos.Mensagens.ModuloPulverizacao.AplicativoSprayer.Dados.PulverizacaoSimulado)(object)SprayerViewModel.PulverizacaoClone);
                        var avisosSimulacao = await Bus.Send(enviarAlterarSimulacao, default).NoSync();
                        estRes = SprayerViewModel.TipoControlador;
                        if (avisosSimulacao != default)
                        {
                            await MessageDialog.ShowAsync($"{estRes} | Erro ao alterar dose teórica, aviso: {avisosSimulacao.ToString()}").WithSync();
                            UILivre = true;
                            return;
                        }
                        break;
                    // Any controller type other than these three throws; the catch below frees the UI.
                    default:
                        throw new System.InvalidOperationException("Não possui esse controlador");
                }
            }
            catch
            {
                // A failed send or cast frees the screen again, so the user can go back or retry.
                UILivre = true;
                throw;
            }
            // Reached only when the chosen branch got the default result; the success dialog is
            // awaited before the screen is popped and finished.
            UILivre = true;
            await MessageDialog.ShowAsync("Configurações alteradas com sucesso!").WithSync();

            await NavigationController.PopAsync().WithSync();
            await Finish(Void.Value).WithSync();
        }

        /// <summary>
        /// Sets UILivre at the start of every run, so the screen opens free whatever an earlier run
        /// left behind.
        /// </summary>
        protected override Task OnRunStarting(Void input)
        {
            UILivre = true;
            return base.OnRunStarting(input);
        }
    }
}
