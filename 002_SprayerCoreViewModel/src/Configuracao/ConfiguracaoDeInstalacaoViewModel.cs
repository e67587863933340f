/*
 * Runs a sprayer installation settings screen. Four checkboxes read and write installation flags
 * directly on SprayerViewModel.PulverizacaoClone, and each write also moves a matching button
 * state between Normal and Desabilitado. Four buttons each open a child settings screen through
 * NavigationController.RunAsync. While a child screen runs, its button shows Pressionado and
 * UILivre stays false. Confirmar sends the edited clone on the Bus as a command chosen by the
 * controller type, shows either the returned warning or a success message, and on success pops the
 * screen and finishes the run. Voltar pops and finishes without sending anything.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Verion;
using Verion.Aplicacao.Login.Aplicacao.Login;
using Verion.Domain.Application.Messaging;
using Verion.Maquina.Capacidade.Aplicativos.Mensagens.ModuloPulverizacao.AplicativoSprayer;
using Verion.Maquina.Capacidade.Aplicativos.Mensagens.ModuloPulverizacao.AplicativoSprayer.Dados;
using Sprayer.Core.Estados;
using Sprayer.Core.ViewModel.Sprayer;
using Verion.Presentation.View;
using Verion.Presentation.View.UseCase;
using Void = Verion.Void;

namespace Sprayer.Core.ViewModel.Configuracao
{
    /// <summary>
    /// Takes no input and returns no result; a run ends when Finish(Void.Value) is called from
    /// Voltar or from a successful Confirmar.
    /// </summary>
    public class ConfiguracaoDeInstalacaoViewModel : ModeloApresentacao<Void, Void>
    {
        #region Campos

        /// <summary>
        /// The same child presenter instance is kept and handed to RunAsync each time its button is
        /// pressed.
        /// </summary>
        private readonly PresenterBase<ConfigurarGuiaDeNavegacaoViewModel, Void, Void>
            configurarGuiaDeNavegacaoViewModel;

        private readonly PresenterBase<ConfigurarBotoeiraDeTrabalhoViewModel, Void, Void>
            configurarBotoeiraDeTrabalhoViewModel;

        private readonly PresenterBase<ConfigurarVelocidadeSimulacaoStartViewModel, Void, Void>
            configurarVelocidadeSimulacaoStartViewModel;

        private readonly PresenterBase<ConfigurarProdutoViewModel, Void, Void> configurarProdutoViewModel;

        /// <summary>
        /// Supplies IdentidadeDispositivo to whichever command TaskBtnConfirmar builds.
        /// </summary>
        private readonly SessaoUsuario sessaoUsuario;

        // Botões
        private readonly SynchronizedCommand comandoBtnConfigurarGuiaDeNavegacao;
        private readonly SynchronizedCommand comandoBtnConfigurarBotoeiraDeTrabalho;
        private readonly SynchronizedCommand comandoBtnSimularVelocidadeNoStart;
        private readonly SynchronizedCommand comandoBtnProduto;
        private readonly SynchronizedCommand comandoBtnVoltar;
        private readonly SynchronizedCommand comandoBtnConfirmar;

        /// <summary>
        /// The first four are seeded from the clone's flags in the constructor; estadoBtnProduto
        /// has no checkbox and keeps the enum's default value until TaskBtnProduto first sets it.
        /// </summary>
        private EstadosDoBotao estadoBtnGuiaDeNavegacao;
        private EstadosDoBotao estadoBtnPilotoAutomatico;
        private EstadosDoBotao estadoBtnBotoeiraDeTrabalho;
        private EstadosDoBotao estadoBtnSimularVelocidadeNoStart;
        private EstadosDoBotao estadoBtnProduto;

        #endregion

        public ConfiguracaoDeInstalacaoViewModel(
            Bus bus, 
            MessageDialog messageDialog, 
            NavigationController navigationController,
            PresenterBase<ConfigurarGuiaDeNavegacaoViewModel, Void, Void> configurarGuiaDeNavegacaoViewModel,
            PresenterBase<ConfigurarBotoeiraDeTrabalhoViewModel, Void, Void> configurarBotoeiraDeTrabalhoViewModel,
            PresenterBase<ConfigurarVelocidadeSimulacaoStartViewModel, Void, Void> configurarVelocidadeSimulacaoStartViewModel,
            PresenterBase<ConfigurarProdutoViewModel, Void, Void> configurarProdutoViewModel,
            SprayerViewModel sprayerViewModel, 
            SessaoUsuario sessaoUsuario) :
            base(bus, messageDialog, navigationController)
        {
            this.configurarGuiaDeNavegacaoViewModel = configurarGuiaDeNavegacaoViewModel;
            this.configurarBotoeiraDeTrabalhoViewModel = configurarBotoeiraDeTrabalhoViewModel;
            this.configurarVelocidadeSimulacaoStartViewModel = configurarVelocidadeSimulacaoStartViewModel;
            this.configurarProdutoViewModel = configurarProdutoViewModel;
            // Must be assigned before the state lines below, which read PulverizacaoClone through
            // this property; that clone is the one object every checkbox edits and Confirmar
            // sends.
            this.SprayerViewModel = sprayerViewModel;
            this.sessaoUsuario = sessaoUsuario;

            // Same mapping the checkbox setters use: a flag of true gives Normal and false gives
            // Desabilitado, so a screen opened with the flag off starts with its button disabled.
            this.estadoBtnGuiaDeNavegacao = SprayerViewModel.PulverizacaoClone.InstalacaoGuiaDeNavegacao 
                ? EstadosDoBotao.Normal
                : EstadosDoBotao.Desabilitado;

            this.estadoBtnPilotoAutomatico = SprayerViewModel.PulverizacaoClone.InstalacaoPilotoAutomatico
                ? EstadosDoBotao.Normal
                : EstadosDoBotao.Desabilitado;

            this.estadoBtnBotoeiraDeTrabalho = SprayerViewModel.PulverizacaoClone.InstalacaoBotoeiraTrabalho
                ? EstadosDoBotao.Normal
                : EstadosDoBotao.Desabilitado;

            this.estadoBtnSimularVelocidadeNoStart = SprayerViewModel.PulverizacaoClone.InstalacaoSimularVelocidadeNoStart
                ? EstadosDoBotao.Normal
                : EstadosDoBotao.Desabilitado;

            //Botões
            comandoBtnConfigurarGuiaDeNavegacao = new SynchronizedCommand(TaskBtnConfigurarGuiaDeNavegacao);
            comandoBtnConfigurarBotoeiraDeTrabalho = new SynchronizedCommand(TaskBtnConfigurarBotoeiraDeTrabalho);
            comandoBtnSimularVelocidadeNoStart = new SynchronizedCommand(TaskBtnSimularVelocidadeNoStart);
            comandoBtnProduto = new SynchronizedCommand(TaskBtnProduto);
            comandoBtnVoltar = new SynchronizedCommand(TaskBtnVoltar);
            comandoBtnConfirmar = new SynchronizedCommand(TaskBtnConfirmar);

        }

        #region Propriedades

        /// <summary>
        /// Has no backing field: the value lives on the shared clone, so the screen only sees a
        /// change made elsewhere when a PropertyChanged event is raised for it.
        /// </summary>
        public bool GuiaDeNavegacaoCheckBox
        {
            get => SprayerViewModel.PulverizacaoClone.InstalacaoGuiaDeNavegacao; 
            set
            {
                // Setting the value it already holds returns early and raises no notification.
                if (this.GuiaDeNavegacaoCheckBox == value) return;
                
                if (value != SprayerViewModel.PulverizacaoClone.InstalacaoGuiaDeNavegacao)
                {
                    // Only the in-memory clone changes here; nothing reaches the Bus until
                    // Confirmar sends the whole clone.
                    SprayerViewModel.PulverizacaoClone.InstalacaoGuiaDeNavegacao = value;
                    
                    // Example: unchecking writes false, so the button becomes Desabilitado; that
                    // state change is announced before the checkbox's own notification below.
                    if (!SprayerViewModel.PulverizacaoClone.InstalacaoGuiaDeNavegacao)
                    {
                        this.EstadoBtnGuiaDeNavegacao = EstadosDoBotao.Desabilitado;
                    }
                    else
                    {
                        this.EstadoBtnGuiaDeNavegacao = EstadosDoBotao.Normal;
                    }
                }

                // Raised after the flag and button state are updated, so a listener reading both
                // sees them consistent.
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// Follows the same pattern as GuiaDeNavegacaoCheckBox; EstadoBtnPilotoAutomatico has no
        /// matching command in this class, so this flag only changes the button's state.
        /// </summary>
        public bool PilotoAutomaticoCheckBox
        {
            get => SprayerViewModel.PulverizacaoClone.InstalacaoPilotoAutomatico;
            set
            {
                if (this.PilotoAutomaticoCheckBox == value) return;

                if (value != SprayerViewModel.PulverizacaoClone.InstalacaoPilotoAutomatico)
                {
                    SprayerViewModel.PulverizacaoClone.InstalacaoPilotoAutomatico = value;

                    if (!SprayerViewModel.PulverizacaoClone.InstalacaoPilotoAutomatico)
                    {
                        this.EstadoBtnPilotoAutomatico = EstadosDoBotao.Desabilitado;
                    }
                    else
                    {
                        this.EstadoBtnPilotoAutomatico = EstadosDoBotao.Normal;
                    }
                }

                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// Same pattern, driving EstadoBtnBotoeiraDeTrabalho, whose button opens the botoeira
        /// settings screen.
        /// </summary>
        public bool BotoeiraDeTrabalhoCheckBox
        {
            get => SprayerViewModel.PulverizacaoClone.InstalacaoBotoeiraTrabalho;
            set
            {
                if (this.BotoeiraDeTrabalhoCheckBox == value) return;

                if (value != SprayerViewModel.PulverizacaoClone.InstalacaoBotoeiraTrabalho)
                {
                    SprayerViewModel.PulverizacaoClone.InstalacaoBotoeiraTrabalho = value;

                    if (!SprayerViewModel.PulverizacaoClone.InstalacaoBotoeiraTrabalho)
                    {
                        this.EstadoBtnBotoeiraDeTrabalho = EstadosDoBotao.Desabilitado;
                    }
                    else
                    {
                        this.EstadoBtnBotoeiraDeTrabalho = EstadosDoBotao.Normal;
                    }
                }

                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// Same pattern, driving EstadoBtnSimularVelocidadeNoStart, whose button opens the speed
        /// simulation settings screen.
        /// </summary>
        public bool SimularVelocidadeNoStartCheckBox
        {
            get => SprayerViewModel.PulverizacaoClone.InstalacaoSimularVelocidadeNoStart;
            set
            {
                if (this.SimularVelocidadeNoStartCheckBox == value) return;

                if (value != SprayerViewModel.PulverizacaoClone.InstalacaoSimularVelocidadeNoStart)
                {
                    SprayerViewModel.PulverizacaoClone.InstalacaoSimularVelocidadeNoStart = value;

                    if (!SprayerViewModel.PulverizacaoClone.InstalacaoSimularVelocidadeNoStart)
                    {
                        this.EstadoBtnSimularVelocidadeNoStart = EstadosDoBotao.Desabilitado;
                    }
                    else
                    {
                        this.EstadoBtnSimularVelocidadeNoStart = EstadosDoBotao.Normal;
                    }
                }

                this.OnPropertyChanged();
            }
        }

        public ICommand BtnConfigurarGuiaDeNavegacao => comandoBtnConfigurarGuiaDeNavegacao;
        public ICommand BtnConfigurarBotoeiraDeTrabalho => comandoBtnConfigurarBotoeiraDeTrabalho;
        public ICommand BtnSimularVelocidadeNoStart => comandoBtnSimularVelocidadeNoStart;
        public ICommand BtnProduto => comandoBtnProduto;
        /// <summary>
        /// These two override members of the base presentation model, so the base's own back and
        /// confirm bindings reach these commands.
        /// </summary>
        public override ICommand BtnVoltar => comandoBtnVoltar;
        public override ICommand BtnConfirmar => comandoBtnConfirmar;
        
        /// <summary>
        /// Each state setter raises PropertyChanged only on a real change; for example, setting
        /// Normal twice raises it once.
        /// </summary>
        public EstadosDoBotao EstadoBtnGuiaDeNavegacao
        {
            get => estadoBtnGuiaDeNavegacao;
            set
            {
                if (estadoBtnGuiaDeNavegacao != value)
                {
                    estadoBtnGuiaDeNavegacao = value;
                    OnPropertyChanged();
                }
            }
        }

        public EstadosDoBotao EstadoBtnPilotoAutomatico
        {
            get => estadoBtnPilotoAutomatico;
            set
            {
                if (estadoBtnPilotoAutomatico != value)
                {
                    estadoBtnPilotoAutomatico = value;
                    OnPropertyChanged();
                }
            }
        }

        public EstadosDoBotao EstadoBtnBotoeiraDeTrabalho
        {
            get => estadoBtnBotoeiraDeTrabalho;
            set
            {
                if (estadoBtnBotoeiraDeTrabalho != value)
                {
                    estadoBtnBotoeiraDeTrabalho = value;
                    OnPropertyChanged();
                }
            }
        }

        public EstadosDoBotao EstadoBtnSimularVelocidadeNoStart
        {
            get => estadoBtnSimularVelocidadeNoStart;
            set
            {
                if (estadoBtnSimularVelocidadeNoStart != value)
                {
                    estadoBtnSimularVelocidadeNoStart = value;
                    OnPropertyChanged();
                }
            }
        }

        public EstadosDoBotao EstadoBtnProduto
        {
            get => estadoBtnProduto;
            set
            {
                if (estadoBtnProduto != value)
                {
                    estadoBtnProduto = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Set once in the constructor; its PulverizacaoClone is read and written by every checkbox
        /// and sent by Confirmar.
        /// </summary>
        public SprayerViewModel SprayerViewModel { get; }
        #endregion

        #region Tasks
        /// <summary>
        /// UILivre is false for the whole child run, which blocks the other actions until RunAsync
        /// completes.
        /// </summary>
        public async Task TaskBtnConfigurarGuiaDeNavegacao()
        {
            UILivre = false;
            EstadoBtnGuiaDeNavegacao = EstadosDoBotao.Pressionado;
            // RunAsync completes when the settings screen finishes. This screen stays open, so its
            // own run goes on until Voltar or Confirmar.
            await NavigationController.RunAsync(configurarGuiaDeNavegacaoViewModel);
            // Restored only after the child screen's run has completed, so the button shows
            // Pressionado for as long as that screen is open.
            EstadoBtnGuiaDeNavegacao = EstadosDoBotao.Normal;
            UILivre = true;
        }

        /// <summary>
        /// Same sequence as TaskBtnConfigurarGuiaDeNavegacao, for the botoeira settings screen.
        /// </summary>
        public async Task TaskBtnConfigurarBotoeiraDeTrabalho()
        {
            UILivre = false;
            EstadoBtnBotoeiraDeTrabalho = EstadosDoBotao.Pressionado;
            await NavigationController.RunAsync(configurarBotoeiraDeTrabalhoViewModel);
            EstadoBtnBotoeiraDeTrabalho = EstadosDoBotao.Normal;
            UILivre = true;
        }

        /// <summary>
        /// Same sequence, for the speed simulation settings screen.
        /// </summary>
        public async Task TaskBtnSimularVelocidadeNoStart()
        {
            UILivre = false;
            EstadoBtnSimularVelocidadeNoStart = EstadosDoBotao.Pressionado;
            await NavigationController.RunAsync(configurarVelocidadeSimulacaoStartViewModel);
            EstadoBtnSimularVelocidadeNoStart = EstadosDoBotao.Normal;
            UILivre = true;
        }

        /// <summary>
        /// Same sequence, for the product settings screen; this is the only place estadoBtnProduto
        /// is set.
        /// </summary>
        public async Task TaskBtnProduto()
        {
            UILivre = false;
            EstadoBtnProduto = EstadosDoBotao.Pressionado;
            await NavigationController.RunAsync(configurarProdutoViewModel);
            EstadoBtnProduto = EstadosDoBotao.Normal;
            UILivre = true;
        }

        /// <summary>
        /// Declared async void to match the base member it overrides. It leaves without sending, so
        /// edits made on the clone are not put on the Bus.
        /// </summary>
        public override async void TaskBtnVoltar()
        {
            UILivre = false;
            // Pops before calling Finish, the same order TaskBtnConfirmar uses on success.
            await NavigationController.PopAsync().WithSync();
            await Finish(Void.Value).WithSync();
            UILivre = true;
        }

        /// <summary>
        /// The screen stays open unless the send returns AvisosSprayer.Nenhum. Any warning is shown
        /// in a dialog and the user can edit and confirm again.
        /// </summary>
        public async Task TaskBtnConfirmar()
        {
            UILivre = false;

            AvisosSprayer avisos;
            try
            {
                // The controller type picks both the command class and the cast. The clone's
                // runtime type must match the case; if it does not, the cast throws and the catch
                // below handles it.
                switch (SprayerViewModel.TipoControlador)
                {
                    case EnumTipoControlador.Comando_COM_retorno_calibrado:
                        var alterarDoseTeoricaComSensorCalibrado = new AlterarPulverizacaoComRetornoCalibrado(
                            sessaoUsuario.IdentidadeDispositivo,
                            (PulverizacaoComRetornoCalibrado) SprayerViewModel.PulverizacaoClone);
                        // Bus.Send yields the AvisosSprayer answer that decides which path is
                        // taken after the try block.
                        avisos = await Bus.Send(alterarDoseTeoricaComSensorCalibrado).NoSync();
                        break;
                    case EnumTipoControlador.Comando_SEM_retorno_calibrado:
                        var alterarDoseTeoricaSemSensorCalibrado = new AlterarPulverizacaoSemRetornoCalibrado(
                            sessaoUsuario.IdentidadeDispositivo,
                            (PulverizacaoSemRetornoCalibrado) SprayerViewModel.PulverizacaoClone);
                        avisos = await Bus.Send(alterarDoseTeoricaSemSensorCalibrado).NoSync();
                        break;
                    case EnumTipoControlador.Simulacao:
                        var alterarSimulacaoSemSensorCalibrado = new AlterarPulverizacaoSimulado(
                            sessaoUsuario.IdentidadeDispositivo,
                            (PulverizacaoSimulado) SprayerViewModel.PulverizacaoClone);
                        avisos = await Bus.Send(alterarSimulacaoSemSensorCalibrado).NoSync();
                        break;
                    default:
                        // An unknown controller type throws here; the catch below frees the UI.
                        throw new InvalidOperationException("Não possui esse controlador");
                }
            }
            catch
            {
                // A failed send or cast frees the screen again, so the user can go back or retry.
                UILivre = true;
                // A bare throw rethrows the original exception with its stack trace intact, after
                // UILivre has been restored.
                throw;
            }

            // Used only as a prefix for the error text. Example: for Simulacao the dialog reads
            // "Simulacao | Erro ao alterar dose teórica, aviso: " followed by the warning name.
            var tipoControlador = SprayerViewModel.TipoControlador.ToString();
            // Any value other than Nenhum counts as failure: the user is told, the UI is freed
            // after the dialog, and the method returns without popping or finishing.
            if (avisos != AvisosSprayer.Nenhum)
            {
                await MessageDialog.ShowAsync(tipoControlador + " | Erro ao alterar dose teórica, aviso: " + avisos).WithSync();
                UILivre = true;
                return;
            }

            // On success UILivre is set before the dialog is shown, while the error path sets it
            // only after its dialog.
            UILivre = true;
            await MessageDialog.ShowAsync("Configurações alteradas com sucesso!").WithSync();

            // On success, the pop followed by Finish ends this screen's run.
            await NavigationController.PopAsync().WithSync();
            await Finish(Void.Value).WithSync();
        }

        #endregion

        /// <summary>
        /// Each new run starts with UILivre true, so the screen is usable again even if an earlier
        /// run left it false; the base's own start logic then runs.
        /// </summary>
        protected override Task OnRunStarting(Void input)
        {
            this.UILivre = true;

            return base.OnRunStarting(input);
        }

    }
}
