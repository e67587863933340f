/*
 * Holds the state of a TipoDeBotoeira setup screen and sends the current spray settings when the
 * user confirms. It fills a list of TipoDeBotoeira names and a list of twelve addresses, and
 * tracks the selected type, the selected address, an on/off flag and the press state of the
 * sensor-inversion warning button. Confirming picks an Alterar* message by
 * SprayerViewModel.TipoControlador and builds it from SprayerViewModel.PulverizacaoClone and the
 * session's device identity. It sends the message over the Bus, and an AvisosSprayer.None reply
 * shows success, pops the page and finishes the run. Every command clears UILivre while it works
 * and sets it again afterwards, and OnRunStarting sets it when a run begins.
 */
using System;
using System.Collections.ObjectModel;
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
    public class ConfigurarBotoeiraDeTrabalhoViewModel : ModeloApresentacao<Void, Void>
    {
        /// <summary>
        /// Popup presenter run by the sensor-inversion warning command, which awaits the whole run
        /// before restoring the button state.
        /// </summary>
        private readonly PresenterBase<AvisoInverterLeituraDoSensorPopUpViewModel, Void, Void>
            avisoInverterLeituraDoSensorPopUp;

        private readonly SessaoUsuario sessaoUsuario;
        private readonly SynchronizedCommand comandoBtnVoltar;

        private readonly SynchronizedCommand comandoBtnConfirmar;

        private readonly SynchronizedCommand comandoBtnAvisoInverterLeituraDoSensorPopUp;
        private readonly SynchronizedCommand comandoBtnConfiguracaoPower;

        /// <summary>
        /// Backing field for AplicacaoLigada; starts false and is flipped by BtnConfiguracaoPower.
        /// </summary>
        private bool aplicacaoLigada;
        /// <summary>
        /// Kept as the enum, while the public property reads and writes its name, so the view can
        /// bind it against ListaDeTipoDeBotoeira.
        /// </summary>
        private TipoDeBotoeira tipoDeBotoeiraSelecionada;
        private EstadosDoBotao estadoBtnavisoInverterLeituraDoSensor;
        /// <summary>
        /// Starts at the first entry of ListaDeEndereco, so the initial selection is always one of
        /// the listed addresses.
        /// </summary>
        private int enderecoSelecionado;

        public ConfigurarBotoeiraDeTrabalhoViewModel(Bus bus, MessageDialog messageDialog, NavigationController navigationController,
            PresenterBase<AvisoInverterLeituraDoSensorPopUpViewModel, Void, Void> avisoInverterLeituraDoSensorPopUp,
            SprayerViewModel sprayerViewModel, SessaoUsuario sessaoUsuario) : base(bus, messageDialog,
            navigationController)
        {
            this.avisoInverterLeituraDoSensorPopUp = avisoInverterLeituraDoSensorPopUp;
            SprayerViewModel = sprayerViewModel;
            this.sessaoUsuario = sessaoUsuario;
            aplicacaoLigada = false;
            ListaDeTipoDeBotoeira = new ObservableCollection<string>();
            ListaDeEndereco = new ObservableCollection<int>();
            EstadoBtnavisoInverterLeituraDoSensor = EstadosDoBotao.Normal;
            comandoBtnVoltar = new SynchronizedCommand(TaskBtnVoltar);
            comandoBtnConfirmar = new SynchronizedCommand(TaskBtnConfirmar);
            comandoBtnAvisoInverterLeituraDoSensorPopUp = new SynchronizedCommand(TaskAvisoInverterLeituraDoSensorPopUp);

            ListaDeTipoDeBotoeira = new ObservableCollection<string>();
            comandoBtnConfiguracaoPower = new SynchronizedCommand(TaskBtnConfiguracaoPower);
            // Adds the names in Enum.GetValues order, so each name's list index is the number the
            // TipoDeBotoeira setter casts back to the enum.
            foreach (var coc in Enum.GetValues(typeof(TipoDeBotoeira)))
            {
                ListaDeTipoDeBotoeira.Add(coc.ToString());
            }

            // Default type until a binding writes TipoDeBotoeiraSelecionada.
            tipoDeBotoeiraSelecionada = TipoDeBotoeira.Switch;
            
            enderecoSelecionado = 215496;
            // With 12 addresses the loop adds 215496 through 215507, one at a time and in
            // ascending order.
            var enderecos = 12;
            for (var endereco = 215496; endereco < 215496+enderecos; endereco++)
            {
                ListaDeEndereco.Add(endereco);
            }
        }

        public override ICommand BtnVoltar => comandoBtnVoltar;
        public override ICommand BtnConfirmar => comandoBtnConfirmar;
        public ICommand BtnConfiguracaoPower => comandoBtnConfiguracaoPower;
        public ObservableCollection<string> ListaDeTipoDeBotoeira { get; }
        public ObservableCollection<int> ListaDeEndereco { get; }
        public bool AplicacaoLigada
        {
            get => aplicacaoLigada;
            set
            {
                // Raises PropertyChanged only on a real change, so setting the same value again
                // notifies nothing.
                if (aplicacaoLigada != value)
                {
                    aplicacaoLigada = value;
                    OnPropertyChanged(nameof(AplicacaoLigada));
                }
            }
        }

        public string TipoDeBotoeiraSelecionada
        {
            get => tipoDeBotoeiraSelecionada.ToString();
            set
            {
                if (Equals(TipoDeBotoeiraSelecionada, value) == true) return;
                // Maps the name back through its position in the list; for example, the name at
                // index 0 becomes (TipoDeBotoeira)0.
                tipoDeBotoeiraSelecionada = (TipoDeBotoeira) ListaDeTipoDeBotoeira.IndexOf(x => x.Equals(value));
                OnPropertyChanged(nameof(TipoDeBotoeiraSelecionada));
            }
        }

        public int EnderecoSelecionado
        {
            get => enderecoSelecionado;
            set
            {
                // Same no-op guard as the other setters; the two ints are compared by value.
                if (Equals(EnderecoSelecionado, value) == true) return;
                enderecoSelecionado = value;
                OnPropertyChanged(nameof(EnderecoSelecionado));
            }
        }
        
        public EstadosDoBotao EstadoBtnavisoInverterLeituraDoSensor
        {
            get => estadoBtnavisoInverterLeituraDoSensor;
            set
            {
                if (estadoBtnavisoInverterLeituraDoSensor != value)
                {
                    estadoBtnavisoInverterLeituraDoSensor = value;
                    OnPropertyChanged(nameof(EstadoBtnavisoInverterLeituraDoSensor));
                }
            }
        }

        public ICommand AvisoInverterLeituraDoSensorPopUp => comandoBtnAvisoInverterLeituraDoSensorPopUp;
        public SprayerViewModel SprayerViewModel { get; }

        /// <summary>
        /// Marks the button pressed and locks the UI while the warning popup runs, then restores
        /// both once RunAsync completes.
        /// </summary>
        private async Task TaskAvisoInverterLeituraDoSensorPopUp()
        {
            UILivre = false;
            EstadoBtnavisoInverterLeituraDoSensor = EstadosDoBotao.Pressionado;
            await NavigationController.RunAsync(avisoInverterLeituraDoSensorPopUp);
            EstadoBtnavisoInverterLeituraDoSensor = EstadosDoBotao.Normal;
            UILivre = true;
        }

        /// <summary>
        /// Toggles AplicacaoLigada synchronously and returns a completed task so the method fits
        /// SynchronizedCommand.
        /// </summary>
        public Task TaskBtnConfiguracaoPower()
        {
            UILivre = false;
            AplicacaoLigada = !AplicacaoLigada;
            UILivre = true;
             return Task.CompletedTask;;
        }

        /// <summary>
        /// Pops this page, then finishes the run with Void.Value, and only then frees UILivre.
        /// </summary>
        public override async void TaskBtnVoltar()
        {
            UILivre = false;
            await NavigationController.PopAsync();
            await Finish(Void.Value);
            UILivre = true;
        }

        /// <summary>
        /// Picks the message type from the controller type and casts PulverizacaoClone to match. If
        /// the clone is not of that type, the cast throws and UILivre is freed again.
        /// </summary>
        public async Task TaskBtnConfirmar()
        {
            UILivre = false;
            // Read once to choose the message. It is read again after the send only to label the
            // error dialog.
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
                        // The awaited reply is an AvisosSprayer value, and anything other than
                        // None is treated as a failure after the switch.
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
                        // Any other controller type stops here before anything is sent.
                        throw new InvalidOperationException("Não possui esse controlador");
                }
            }
            catch
            {
                // A failed send or cast frees the screen again, so the user can go back or retry.
                UILivre = true;
                throw;
            }

            // Used only in the dialog text; for example, a Simulacao warning shows as "Simulacao |
            // Erro ao alterar dose teórica, aviso: " followed by the warning name.
            tipoControlador = SprayerViewModel.TipoControlador;
            string tipoControladorMsg = tipoControlador.ToString();
            // On a warning, the error dialog is awaited and UILivre is freed, and the page stays
            // open so the user can change settings and confirm again.
            if (avisosSprayer != AvisosSprayer.None)
            {
                await MessageDialog.ShowAsync(
                    $"{tipoControladorMsg} | Erro ao alterar dose teórica, aviso: {avisosSprayer.ToString()}",
                    null);
                UILivre = true;
                return;
            }

            // Here UILivre is freed before the success dialog, while the warning path frees it
            // only after its dialog closes.
            UILivre = true;
            await MessageDialog.ShowAsync(
                $"Configurações alteradas com sucesso!",
                null);

            // Only a None reply leaves the page: it pops first, then Finish ends the run.
            await NavigationController.PopAsync();
            await Finish(Void.Value);
        }

        /// <summary>
        /// Frees the UI at the start of every run, before the base start logic runs.
        /// </summary>
        protected override Task OnRunStarting(Void input)
        {
            UILivre = true;
            return base.OnRunStarting(input);
        }
    }
}
