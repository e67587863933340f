/*
 * Backs a configuration screen that sends the spraying settings held by an injected
 * SprayerViewModel as a change message picked by its controller type, then reports the result in a
 * dialog. TaskBtnConfirmar builds one of three message types from
 * sessaoUsuario.IdentidadeDispositivo and PulverizacaoClone, awaits Bus.Send and checks the
 * returned warning. A zero warning shows a success dialog, pops the screen and finishes the run. A
 * nonzero warning shows an error dialog and keeps the screen open. UILivre is false while a
 * command works.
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
    public class FaixaDeErroDoComandoViewModel : ModeloApresentacao<Void, Void>
    {
        /// <summary>
        /// Source of TipoControlador and PulverizacaoClone for the confirm command; read at the
        /// switch and again for the error text.
        /// </summary>
        public SprayerViewModel SprayerViewModel { get; }

        private readonly SynchronizedCommand comandoBtnVoltar;

        private readonly SynchronizedCommand comandoBtnConfirmar;

        /// <summary>
        /// Supplies IdentidadeDispositivo as the first argument of every change message.
        /// </summary>
        private readonly SessaoUsuario sessaoUsuario;

        public FaixaDeErroDoComandoViewModel(
            Bus bus,
            MessageDialog messageDialog,
            NavigationController navigationController,
            SprayerViewModel sprayerViewModel,
            SessaoUsuario sessaoUsuario)
           : base(bus, messageDialog, navigationController)
        {
            this.comandoBtnVoltar = new SynchronizedCommand(() => this.TaskBtnVoltar(), SynchronizationBehavior.None, true);
            this.comandoBtnConfirmar = new SynchronizedCommand(() => this.TaskBtnConfirmar(), SynchronizationBehavior.None, true);

            SprayerViewModel = sprayerViewModel;
            this.sessaoUsuario = sessaoUsuario;
        }

        #region Command

        public override ICommand BtnVoltar => this.comandoBtnVoltar;

        public override ICommand BtnConfirmar => this.comandoBtnConfirmar;

        /// <summary>
        /// Pops first, then calls Finish with Void.Value, then frees the UI; being async void, the
        /// command cannot await it.
        /// </summary>
        public override async void TaskBtnVoltar()
        {
            this.UILivre = false;
            await this.NavigationController.PopAsync();
            await this.Finish(Void.Value);
            this.UILivre = true;
        }
        /// <summary>
        /// PulverizacaoClone must hold the data type that matches TipoControlador, or the cast
        /// throws. Any other controller type throws InvalidOperationException. In both cases
        /// UILivre is freed again.
        /// </summary>
        public async Task TaskBtnConfirmar()
        {
            this.UILivre = false;

            AvisosSprayer avisosSprayer;
            try
            {
                switch (this.SprayerViewModel.TipoControlador)
                {
                    case EnumTipoControlador.Comando_COM_retorno_calibrado:
                        var sg = new AlterarPulverizacaoComRetornoCalibrado(
                                  sessaoUsuario.IdentidadeDispositivo,
                                  (Verion.Maquina.Capacidade.Aplicativos.Mensagens.ModuloPulverizacao.AplicativoSprayer.Dados.PulverizacaoComRetornoCalibrado)SprayerViewModel.PulverizacaoClone);

                        // The awaited result is the warning code tested against zero after the
                        // try.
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

            // Enum name of the controller, for example Comando_SEM_retorno_calibrado, used as the
            // prefix of the error text.
            var tipoControlador = SprayerViewModel.TipoControlador.ToString();
            // Zero converts to the enum, so any nonzero warning is a failure: the dialog shows the
            // prefix and the warning value, UILivre is freed, and the method returns without
            // popping, leaving the screen open for another attempt.
            if (avisosSprayer != 0)
            {
                await MessageDialog.ShowAsync(
                    $"{tipoControlador} | Erro ao alterar dose teórica, aviso: {avisosSprayer}", null,
                    EventLevel.Error);

                this.UILivre = true;
                return;
            }

            // UILivre is freed before the success dialog; the pop and Finish that follow are
            // outside the try, so an exception there is not caught here.
            this.UILivre = true;
            await MessageDialog.ShowAsync("Configurações alteradas com sucesso!", null, EventLevel.Informational);
            await this.NavigationController.PopAsync();
            await this.Finish(Void.Value);
        }

        /// <summary>
        /// Frees the UI at every run start, before the base logic runs.
        /// </summary>
        protected override Task OnRunStarting(Void input)
        {
            this.UILivre = true;
            return base.OnRunStarting(input);
        }

        #endregion Private
    }
}
