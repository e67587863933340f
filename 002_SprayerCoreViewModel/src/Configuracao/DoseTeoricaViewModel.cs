/*
 * Backs a configuration screen that sends the spraying settings of an injected SprayerViewModel to
 * the bus as a change message, chosen by controller type, and reports the outcome in a dialog.
 * Each bound button runs one Task method through a SynchronizedCommand. Each of these methods sets
 * UILivre to false while it works and sets it back when it ends. The confirm path builds the
 * message from sessaoUsuario.IdentidadeDispositivo and SprayerViewModel.PulverizacaoClone and
 * awaits Bus.Send. Only a zero warning pops the screen and finishes the run. A section-width
 * presenter can be pushed on top and awaited, and an image click swaps which of two rate panels is
 * visible.
 */
using Sprayer.Core.Estados;
using Sprayer.Core.ViewModel.Sprayer;
using System;
using System.ComponentModel.DataAnnotations;
using System.Threading.Tasks;
using System.Windows.Input;
using Verion;
using Verion.Aplicacao.Login.Aplicacao.Login;
using Verion.Domain.Application.Messaging;
using Verion.Maquina.Capacidade.Aplicativos.Mensagens.ModuloPulverizacao.AplicativoSprayer;
using Verion.Presentation.View;
using Verion.Presentation.View.UseCase;
using Void = Verion.Void;

namespace Sprayer.Core.ViewModel.Configuracao
{
    public class DoseTeoricaViewModel : ModeloApresentacao<Void, Void>
    {
        /// <summary>
        /// Child presenter pushed by TaskBtnLarguraDasSecoes; the same instance is run again on
        /// every press.
        /// </summary>
        private readonly PresenterBase<LarguraDasSecoesViewModel, Void, Void> larguraDasSecoesViewModel;

        /// <summary>
        /// Supplies IdentidadeDispositivo, the first argument of each change message built in
        /// TaskBtnConfirmar.
        /// </summary>
        private readonly SessaoUsuario sessaoUsuario;

        private readonly SynchronizedCommand comandoVoltar;

        private readonly SynchronizedCommand comandoConfirmar;

        private readonly SynchronizedCommand comandoBtnLarguraDasSecoes;

        private readonly SynchronizedCommand comandoBtnVoltar;

        private readonly SynchronizedCommand comandoBtnConfirmar;

        private readonly SynchronizedCommand comandoImagemDoseTeoricaClicada;

        /// <summary>
        /// Bound state of the section-width button: Pressionado while that screen runs, Normal
        /// after it returns.
        /// </summary>
        private EstadosDoBotao estadoBtnLarguraDasSecoes;

        /// <summary>
        /// Start as true and false in the constructor, and TaskImagemDoseTeoricaClicada inverts
        /// both, so they stay opposite unless one is set alone through its public setter.
        /// </summary>
        private bool telaTaxaFixaVisivel;

        private bool telaTaxaVariadaVisivel;

        public override ICommand BtnVoltar => this.comandoBtnVoltar;

        public override ICommand BtnConfirmar => this.comandoBtnConfirmar;

        public ICommand BtnImagemDoseTeoricaClicada => this.comandoImagemDoseTeoricaClicada;

        public ICommand BtnLarguraDasSecoes => this.comandoBtnLarguraDasSecoes;

        /// <summary>
        /// Injected model from which TaskBtnConfirmar reads TipoControlador and PulverizacaoClone.
        /// </summary>
        public SprayerViewModel SprayerViewModel { get; }

        public bool TelaTaxaFixaVisivel
        {
            get
            {
                return this.telaTaxaFixaVisivel;
            }

            set
            {
                // Raises a change only when the value differs, so assigning the same value twice
                // notifies once.
                if (!(this.telaTaxaFixaVisivel == value))
                {
                    this.telaTaxaFixaVisivel = value;
                    this.OnPropertyChanged(nameof(this.TelaTaxaFixaVisivel));
                }
            }
        }

        public bool TelaTaxaVariadaVisivel
        {
            get
            {
                return this.telaTaxaVariadaVisivel;
            }

            set
            {
                if (!(this.telaTaxaVariadaVisivel == value))
                {
                    this.telaTaxaVariadaVisivel = value;
                    this.OnPropertyChanged(nameof(this.TelaTaxaVariadaVisivel));
                }
            }
        }

        public EstadosDoBotao EstadoBtnLarguraDasSecoes
        {
            get
            {
                return this.estadoBtnLarguraDasSecoes;
            }

            set
            {
                if (!(this.estadoBtnLarguraDasSecoes == value))
                {
                    this.estadoBtnLarguraDasSecoes = value;
                    this.OnPropertyChanged(nameof(this.EstadoBtnLarguraDasSecoes));
                }
            }
        }

        public DoseTeoricaViewModel(
            Bus bus,
            MessageDialog messageDialog,
            NavigationController navigationController,
            PresenterBase<LarguraDasSecoesViewModel, Void, Void> larguraDasSecoesViewModel,
            SprayerViewModel sprayerViewModel,
            SessaoUsuario sessaoUsuario)
            : base(bus, messageDialog, navigationController)
        {
            this.SprayerViewModel = sprayerViewModel;
            this.sessaoUsuario = sessaoUsuario;
            this.larguraDasSecoesViewModel = larguraDasSecoesViewModel;

            // Set through the fields, not the properties, so no change notification is raised
            // during construction.
            this.telaTaxaFixaVisivel = true;
            this.telaTaxaVariadaVisivel = false;

            this.comandoVoltar = new SynchronizedCommand(() => this.TaskVoltar(), SynchronizationBehavior.None, true);
            this.comandoConfirmar = new SynchronizedCommand(() => this.TaskConfirmar(), SynchronizationBehavior.None, true);
            this.comandoBtnLarguraDasSecoes = new SynchronizedCommand(() => this.TaskBtnLarguraDasSecoes(), SynchronizationBehavior.None, true);
            this.comandoBtnVoltar = new SynchronizedCommand(() => this.TaskBtnVoltar(), SynchronizationBehavior.None, true);
            this.comandoBtnConfirmar = new SynchronizedCommand(() => this.TaskBtnConfirmar(), SynchronizationBehavior.None, true);
            this.comandoImagemDoseTeoricaClicada = new SynchronizedCommand(() => this.TaskImagemDoseTeoricaClicada(), SynchronizationBehavior.None, true);
        }

        /// <summary>
        /// Keeps the button shown as pressed and the UI locked until the section-width screen
        /// finishes; this screen stays open.
        /// </summary>
        public async Task TaskBtnLarguraDasSecoes()
        {
            this.UILivre = false;
            this.EstadoBtnLarguraDasSecoes = EstadosDoBotao.Pressionado;
            await this.NavigationController.RunAsync(this.larguraDasSecoesViewModel, NavigationAction.Push);
            this.EstadoBtnLarguraDasSecoes = EstadosDoBotao.Normal;
            this.UILivre = true;
        }

        /// <summary>
        /// As an override this must stay async void, so the command cannot await it; UILivre
        /// becomes true again only after both PopAsync and Finish have completed.
        /// </summary>
        public override async void TaskBtnVoltar()
        {
            this.UILivre = false;
            await this.NavigationController.PopAsync();
            await this.Finish(Void.Value);
            this.UILivre = true;
        }

        /// <summary>
        /// Picks the message type from TipoControlador and casts PulverizacaoClone to the matching
        /// data type. The clone must hold that concrete type, or the cast throws
        /// InvalidCastException and UILivre is freed again.
        /// </summary>
        public async Task TaskBtnConfirmar()
        {
            this.UILivre = false;

            AvisosSprayer avisosSprayer;
            // Any controller type other than the three handled here throws; the catch below frees
            // the UI.
            try
            {
                switch (this.SprayerViewModel.TipoControlador)
                {
                    case EnumTipoControlador.Comando_COM_retorno_calibrado:
                        var sg = new AlterarPulverizacaoComRetornoCalibrado(
                                  sessaoUsuario.IdentidadeDispositivo,
                                  (Verion.Maquina.Capacidade.Aplicativos.Mensagens.ModuloPulverizacao.AplicativoSprayer.Dados.PulverizacaoComRetornoCalibrado)SprayerViewModel.PulverizacaoClone);

                        avisosSprayer = await Bus.Send(sg);
                        break;

                    case EnumTipoControlador.Comando_SEM_retorno_calibrado:
                        var x = new AlterarPulverizacaoSemRetornoCalibrado(
                                  sessaoUsuario.IdentidadeDispositivo,
                                  (Verion.Maquina.Capacidade.Aplicativos.Mensagens.ModuloPulverizacao.AplicativoSprayer.Dados.PulverizacaoSemRetornoCalibrado)SprayerViewModel.PulverizacaoClone);

                        avisosSprayer = await Bus.Send(x);
                        break;

                    case EnumTipoControlador.Simulacao:
                        var y = new AlterarPulverizacaoSimulado(
                                  sessaoUsuario.IdentidadeDispositivo,
                                  (Verion.Maquina.Capacidade.Aplicativos.Mensagens.ModuloPulverizacao.AplicativoSprayer.Dados.PulverizacaoSimulado)SprayerViewModel.PulverizacaoClone);

                        avisosSprayer = await Bus.Send(y);
                        break;

                    default:
                        throw new InvalidOperationException("Não possui esse controlador");
                }
            }
            catch
            {
                // A failed send or cast frees the screen again, so the user can go back or retry.
                this.UILivre = true;
                throw;
            }

            // Read again after the send to label the error text; the enum name, such as Simulacao,
            // is the prefix.
            var tipoControlador = SprayerViewModel.TipoControlador.ToString();
            // The literal 0 converts to the enum, so any nonzero warning counts as failure.
            // Example: a nonzero warning under Simulacao shows "Simulacao | Erro ao alterar dose
            // teórica, aviso: " followed by the warning value, frees the UI and leaves the screen
            // open for another try.
            if (avisosSprayer != 0)
            {
                await MessageDialog.ShowAsync(
                    $"{tipoControlador} | Erro ao alterar dose teórica, aviso: {avisosSprayer}", null,
                    EventLevel.Error);

                this.UILivre = true;
                return;
            }

            // On success UILivre is freed before the dialog, then the screen pops and the run
            // finishes; these awaits sit outside the try, so an exception from them is not caught
            // here.
            this.UILivre = true;
            await MessageDialog.ShowAsync("Configurações alteradas com sucesso!", null, EventLevel.Informational);
            await this.NavigationController.PopAsync();
            await this.Finish(Void.Value);
        }

        private async Task TaskVoltar()
        {
            this.UILivre = false;
            await this.NavigationController.PopAsync();
            await this.Finish(Void.Value);
            this.UILivre = true;
        }

        private async Task TaskConfirmar()
        {
            this.UILivre = false;
            base.ExibirCarregamento = true;
            this.ExibirCarregamento = false;
            await this.NavigationController.PopAsync();
            await this.Finish(Void.Value);
            this.UILivre = true;
        }

        /// <summary>
        /// Runs synchronously: both flags flip and UILivre is true again before the completed task
        /// is returned. Example: from fixed true and variable false, one click gives false and
        /// true, and a second click restores the start.
        /// </summary>
        private Task TaskImagemDoseTeoricaClicada()
        {
            this.UILivre = false;
            this.TelaTaxaFixaVisivel = !this.telaTaxaFixaVisivel;
            this.TelaTaxaVariadaVisivel = !this.telaTaxaVariadaVisivel;
            this.UILivre = true;

            return Task.CompletedTask;
        }

        /// <summary>
        /// Frees the UI at the start of every run, before the base logic, so a screen run again
        /// opens accepting input whatever UILivre an earlier run left.
        /// </summary>
        protected override Task OnRunStarting(Void input)
        {
            this.UILivre = true;
            return base.OnRunStarting(input);
        }
    }
}
