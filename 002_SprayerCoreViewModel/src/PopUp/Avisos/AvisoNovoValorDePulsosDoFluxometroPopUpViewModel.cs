/*
 * The run's input is copied into NovoValordePulsosDoFluxometro before the base start frees the UI,
 * and both buttons resolve to the inherited back command.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Verion;
using Verion.Domain.Application.Messaging;
using Verion.Presentation.View;

namespace Sprayer.Core.ViewModel.PopUp.Avisos
{
    /// <summary>
    /// Shows the flowmeter pulses that the calibration calculated (the run's input); Voltar and
    /// Confirmar both close it.
    /// </summary>
    public class AvisoNovoValorDePulsosDoFluxometroPopUpViewModel : ModeloApresentacao<int?, Void>
    {
        private int? novoValordePulsosDoFluxometro;

        public AvisoNovoValorDePulsosDoFluxometroPopUpViewModel(Bus bus, MessageDialog messageDialog, NavigationController navigationController)
            : base(bus, messageDialog, navigationController)
        {
        }

        /// <summary>
        /// Returning BtnVoltar makes Confirmar the very same command instance, so it pops the
        /// pop-up and finishes with no result.
        /// </summary>
        public override ICommand BtnConfirmar => BtnVoltar;

        public int? NovoValordePulsosDoFluxometro
        {
            get => novoValordePulsosDoFluxometro;
            set => Definir(ref novoValordePulsosDoFluxometro, value);
        }

        protected override Task OnRunStarting(int? input)
        {
            // A null input shows as no value; the property raises a change only when it differs
            // from the previous run's value.
            NovoValordePulsosDoFluxometro = input;
            return base.OnRunStarting(input);
        }
    }
}
