/*
 * Sends the current spray settings when the user confirms, or returns without sending.
 * BtnConfirmar chooses an Alterar* message by SprayerViewModel.TipoControlador and casts
 * SprayerViewModel.PulverizacaoClone to the matching type. It then sends the message with the
 * session's device identity over the Bus. A None reply shows a success dialog, pops the page and
 * finishes the run, and any other reply shows an error dialog and keeps the page open. Both
 * commands clear UILivre while they run, and OnRunStarting sets it when a run begins.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Verion;
using Verion.Aplicacao.Login.Aplicacao.Login;
using Verion.Domain.Application.Messaging;
using Verion.Presentation.View;
using Verion.Presentation.View.UseCase;
using Sprayer.Core.Estados;
using Sprayer.Core.ViewModel.PopUp.Avisos;
using Sprayer.Core.ViewModel.Sprayer;
using Verion.Maquina.Capacidade.Aplicativos.Mensagens.ModuloPulverizacao.AplicativoSprayer;
using Verion.Maquina.Capacidade.Aplicativos.Mensagens.ModuloPulverizacao.AplicativoSprayer.Dados;
using Void = Verion.Void;

namespace Sprayer.Core.ViewModel.Configuracao
{
    public class ConfigurarGuiaDeNavegacaoViewModel : ModeloApresentacao<Void, Void>
    {
        private readonly SynchronizedCommand comandoBtnVoltar;
        private readonly SynchronizedCommand comandoBtnConfirmar;

        /// <summary>
        /// Supplies IdentidadeDispositivo, which every message sent on confirm carries.
        /// </summary>
        private readonly SessaoUsuario sessaoUsuario;
        public ConfigurarGuiaDeNavegacaoViewModel(Bus bus, MessageDialog messageDialog, NavigationController navigationController,
            SprayerViewModel sprayerViewModel, SessaoUsuario sessaoUsuario) : base(bus, messageDialog,
            navigationController)
        {
            comandoBtnVoltar = new SynchronizedCommand(TaskBtnVoltar);
            
            comandoBtnConfirmar = new SynchronizedCommand(TaskBtnConfirmar);
            SprayerViewModel = sprayerViewModel;
            this.sessaoUsuario = sessaoUsuario;
        }

        public override ICommand BtnVoltar => comandoBtnVoltar;
        public override ICommand BtnConfirmar => comandoBtnConfirmar;
        /// <summary>
        /// Shared view model that supplies both the controller type and the settings clone sent on
        /// confirm.
        /// </summary>
        public SprayerViewModel SprayerViewModel { get; }

        /// <summary>
        /// Pops the page and finishes the run before UILivre is set again, so the UI stays locked
        /// through both steps.
        /// </summary>
        public override async void TaskBtnVoltar()
        {
            UILivre = false;
            await NavigationController.PopAsync();
            await Finish(Void.Value);
            UILivre = true;
        }

        /// <summary>
        /// The cast of PulverizacaoClone must match the controller type or it throws, freeing
        /// UILivre again.
        /// </summary>
        public async Task TaskBtnConfirmar()
        {
            UILivre = false;
            // Chooses the message type; the cast in each case must match this type at runtime.
            Estados.EnumTipoControlador tipoControlador = SprayerViewModel.TipoControlador;
            AvisosSprayer avisosSprayer;
            try
            {
                switch (tipoControlador)
                {
                    case EnumTipoControlador.Comando_COM_retorno_calibrado:
                        var alterarDoseTeoricaComRetornoCalibrado = new AlterarPulverizacaoComRetornoCalibrado(
                            sessaoUsuario.IdentidadeDispositivo,
                            (PulverizacaoComRetornoCalibrado)
                            SprayerViewModel.PulverizacaoClone);
                        // The reply is an AvisosSprayer value, and only None counts as success
                        // below.
                        avisosSprayer = await Bus.Send(alterarDoseTeoricaComRetornoCalibrado)
                            .NoSync();
                        break;
                    case EnumTipoControlador.Comando_SEM_retorno_calibrado:
                        var alterarDoseTeoricaSemRetornoCalibrado = new AlterarPulverizacaoSemRetornoCalibrado(
                            sessaoUsuario.IdentidadeDispositivo,
                            (PulverizacaoSemRetornoCalibrado)
                            SprayerViewModel.PulverizacaoClone);
                        avisosSprayer = await Bus.Send(alterarDoseTeoricaSemRetornoCalibrado)
                            .NoSync();
                        break;
                    case EnumTipoControlador.Simulacao:
                        var alterarSimulacaoSemRetornoCalibrado = new AlterarPulverizacaoSimulado(
                            sessaoUsuario.IdentidadeDispositivo,
                            (PulverizacaoSimulado)SprayerViewModel.PulverizacaoClone);
                        avisosSprayer = await Bus.Send(alterarSimulacaoSemRetornoCalibrado)
                            .NoSync();
                        break;
                    default:
                        // An unknown controller type sends nothing; the catch below frees the UI.
                        throw new InvalidOperationException("Não possui esse controlador");
                }
            }
            catch
            {
                // A failed send or cast frees the screen again, so the user can go back or retry.
                UILivre = true;
                throw;
            }

            // Read again only to prefix the error text with the controller type's name.
            tipoControlador = SprayerViewModel.TipoControlador;
            string tipoControladorMsg = tipoControlador.ToString();
            // A warning shows its name in a dialog, frees the UI and returns without leaving the
            // page, so the user can retry.
            if (avisosSprayer != AvisosSprayer.None)
            {
                await MessageDialog.ShowAsync(
                    $"{tipoControladorMsg} | Erro ao alterar dose teórica, aviso: {avisosSprayer.ToString()}",
                    null);
                UILivre = true;
                return;
            }

            // The UI is freed before the success dialog is shown.
            UILivre = true;
            await MessageDialog.ShowAsync(
                $"Configurações alteradas com sucesso!",
                null);

            // The page is popped before Finish ends the run, as in TaskBtnVoltar.
            await NavigationController.PopAsync();
            await Finish(Void.Value);
        }
        
        /// <summary>
        /// Frees the UI whenever a run starts, then defers to the base start logic.
        /// </summary>
        protected override Task OnRunStarting(Void input)
        {
            UILivre = true;
            return base.OnRunStarting(input);
        }
    }
}
