/*
 * Works out a new flowmeter pulse count from the volume that one nozzle gave in the chosen
 * collection time. The shown flow, current pulses and nozzle count are constants. TaskBtnConfirmar
 * checks the volume, opens one of two warning pop-ups and then finishes the screen. UILivre is
 * false while a pop-up is open.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using Sprayer.Core.ViewModel.PopUp.Avisos;
using Verion;
using Verion.Domain.Application.Messaging;
using Verion.Presentation.View;
using Verion.Presentation.View.UseCase;
using Void = Verion.Void;

namespace Sprayer.Core.ViewModel.Configuracao
{
    /// <summary>
    /// Flowmeter calibration: the operator collects one nozzle's output for the chosen time and
    /// enters the volume (mL). Confirmar warns when no volume was entered, else shows the new
    /// pulse count: the current pulses scaled by the flow shown over the flow measured.
    /// </summary>
    public class CalcularPulsosFluxometroComandoViewModel : ModeloApresentacao<Void, Void>
    {
        /// <summary>What the screen shows: the bar's flow (L/min) and the current pulses.</summary>
        public const double VazaoAtualMostradaNaTela = 31.15;
        public const int PulsosAtuaisDoFluxometro = 325;
        public const int QuantidadeDeBicos = 30;

        private readonly PresenterBase<AvisoVolumeColetadoNaoInformadoPopUpViewModel, Void, Void> avisoVolumeColetadoNaoInformado;
        private readonly PresenterBase<AvisoNovoValorDePulsosDoFluxometroPopUpViewModel, int?, Void> avisoNovoValorDePulsos;
        /// <summary>
        /// Starts at 60 s, one of the values in ListaDeTempoUtilizadoColeta.
        /// </summary>
        private int tempoUtilizadoColeta = 60;
        private double volumeColetadoPorBico;

        public CalcularPulsosFluxometroComandoViewModel(Bus bus, MessageDialog messageDialog, NavigationController navigationController,
            PresenterBase<AvisoVolumeColetadoNaoInformadoPopUpViewModel, Void, Void> avisoVolumeColetadoNaoInformado,
            PresenterBase<AvisoNovoValorDePulsosDoFluxometroPopUpViewModel, int?, Void> avisoNovoValorDePulsos)
            : base(bus, messageDialog, navigationController)
        {
            this.avisoVolumeColetadoNaoInformado = avisoVolumeColetadoNaoInformado;
            this.avisoNovoValorDePulsos = avisoNovoValorDePulsos;
            BtnConfirmar = new SynchronizedCommand(TaskBtnConfirmar);
        }

        public override ICommand BtnConfirmar { get; }

        /// <summary>Collection times, in seconds.</summary>
        public IList<int> ListaDeTempoUtilizadoColeta { get; } = new List<int> { 30, 60, 90, 120 };

        public int TempoUtilizadoColeta
        {
            get => tempoUtilizadoColeta;
            set => Definir(ref tempoUtilizadoColeta, value);
        }

        public double VolumeColetadoPorBico
        {
            get => volumeColetadoPorBico;
            set => Definir(ref volumeColetadoPorBico, value);
        }

        /// <summary>
        /// Precondition: VolumeColetadoPorBico must be above zero, which TaskBtnConfirmar checks
        /// before calling; otherwise the divisor is zero. Example: 31.15 / 30 ≈ 1.0383 L/min per
        /// nozzle; 1000 mL in 60 s gives 1.0 L/min; 325 × 1.0383 / 1.0 ≈ 337.46, which rounds to
        /// 337.
        /// </summary>
        public int NovoValorDePulsos()
        {
            var vazaoPorBicoMostrada = VazaoAtualMostradaNaTela / QuantidadeDeBicos;
            // Dividing by 1000 turns mL into L, and dividing by 60.0 turns seconds into minutes;
            // the 60.0 keeps this from being integer division, which would make 30 / 60 equal 0.
            var vazaoPorBicoColetada = VolumeColetadoPorBico / 1000 / (TempoUtilizadoColeta / 60.0);
            return (int)Math.Round(PulsosAtuaisDoFluxometro * vazaoPorBicoMostrada / vazaoPorBicoColetada);
        }

        public async Task TaskBtnConfirmar()
        {
            // UILivre stays false until both the pop-up and Finish have completed.
            UILivre = false;
            if (VolumeColetadoPorBico <= 0)
            {
                await NavigationController.RunAsync(avisoVolumeColetadoNaoInformado);
            }
            else
            {
                // The computed count is passed to the pop-up as its int? argument.
                await NavigationController.RunAsync(avisoNovoValorDePulsos, NovoValorDePulsos());
            }

            // The screen finishes after either pop-up, including the missing-volume warning.
            await Finish();
            UILivre = true;
        }
    }
}
