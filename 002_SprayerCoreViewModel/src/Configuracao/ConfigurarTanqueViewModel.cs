/*
 * Drives a screen with only back and confirm actions over the shared SprayerViewModel, which is
 * exposed for binding. Back pops the screen and ends its run. Confirm sends
 * SprayerViewModel.PulverizacaoClone in a bus message chosen by TipoControlador and closes the
 * screen only if the send returns the default result; otherwise it shows the warning and stays
 * open.
 */
using System.Windows.Input;
using Sprayer.Core.Estados;
using Sprayer.Core.ViewModel.Sprayer;

namespace Sprayer.Core.ViewModel.Configuracao
{
    using global::Verion;
    using global::Verion.Aplicacao.Login.Aplicacao.Login;
    using global::Verion.Domain.Application.Messaging;
    using global::Verion.Presentation.View;
    using global::Verion.Presentation.View.UseCase;

    public class ConfigurarTanqueViewModel : ModeloApresentacao<Void, Void>
    {
        private readonly SynchronizedCommand comandoBtnVoltar;
        private readonly SynchronizedCommand comandoBtnConfirmar;
        /// <summary>
        /// Supplies the device identity placed in each message Confirm sends.
        /// </summary>
        private readonly SessaoUsuario sessaoUsuario;

        /// <summary>
        /// Builds both commands and stores the shared view model and session; nothing is sent or
        /// read here.
        /// </summary>
        public ConfigurarTanqueViewModel(
            Bus bus
            , MessageDialog messageDialog
            , NavigationController navigationController
            , SprayerViewModel sprayerViewModel
            , SessaoUsuario sessaoUsuario
        )
            : base(bus, messageDialog, navigationController)
        {
            comandoBtnVoltar = new SynchronizedCommand(TaskBtnVoltar, SynchronizationBehavior.ContinueOnUiThread, true);
            comandoBtnConfirmar = new SynchronizedCommand(TaskBtnConfirmar, SynchronizationBehavior.ContinueOnUiThread, true);

            SprayerViewModel = sprayerViewModel;
            this.sessaoUsuario = sessaoUsuario;

        }

        #region Propriedades Binding

        public override ICommand BtnVoltar => comandoBtnVoltar;
        public override ICommand BtnConfirmar => comandoBtnConfirmar;

        public SprayerViewModel SprayerViewModel { get; }

        #endregion


        /// <summary>
        /// Pops this screen and then calls Finish; being async void, it cannot be awaited by its
        /// caller, and UILivre returns only after both steps complete.
        /// </summary>
        public override async void TaskBtnVoltar()
        {
            UILivre = false;
            await NavigationController.PopAsync().WithSync();
            await Finish(Void.Value).WithSync();
            UILivre = true;
        }

        public async System.Threading.Tasks.Task TaskBtnConfirmar()
        {
            UILivre = false;

            // Chooses the message type; for example Comando_SEM_retorno_calibrado sends
            // AlterarPulverizacaoSemRetornoCalibrado built from the clone.
            var estRes = SprayerViewModel.TipoControlador;
            try
            {
                switch (estRes)
                {
                    case EnumTipoControlador.Comando_COM_retorno_calibrado:
                        // The cast through object is checked at run time; a clone of another type
                        // throws, and the catch sets UILivre before rethrowing.
                        var enviarAlterarPulverizacaoComRetornoCalibrado = new Verion.Maquina.Capacidade.Aplicativos.Mensagens.ModuloPulverizacao.AplicativoSprayer.AlterarPulverizacaoComRetornoCalibrado(sessaoUsuario.IdentidadeDispositivo, (Verion.Maquina.Capacidade.Aplicativos.Mensagens.ModuloPulverizacao.AplicativoSprayer.Dados.PulverizacaoComRetornoCalibrado)(object)SprayerViewModel.PulverizacaoClone);
                        var avisosComRetornoCalibrado = await Bus.Send(enviarAlterarPulverizacaoComRetornoCalibrado, default).NoSync();
                        estRes = SprayerViewModel.TipoControlador;
                        // A non-default result is shown with the controller type re-read after the
                        // send, and the screen stays open.
                        if (avisosComRetornoCalibrado != default)
                        {
                            await MessageDialog.ShowAsync($"{estRes} | Erro ao alterar dose teórica, aviso: {avisosComRetornoCalibrado.ToString()}").WithSync();
                            UILivre = true;
                            return;
                        }
                        break;
                    case EnumTipoControlador.Comando_SEM_retorno_calibrado:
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
                    // Unknown controller types throw; the catch below frees the UI.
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
            // Only a default result from the chosen branch gets here; the screen closes after the
            // success dialog.
            UILivre = true;
            await MessageDialog.ShowAsync("Configurações alteradas com sucesso!").WithSync();

            await NavigationController.PopAsync().WithSync();
            await Finish(Void.Value).WithSync();
        }

        /// <summary>
        /// Frees the UI at the start of each run.
        /// </summary>
        protected override System.Threading.Tasks.Task OnRunStarting(Void input)
        {
            UILivre = true;
            return base.OnRunStarting(input);
        }
    }
}
