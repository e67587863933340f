/*
 * Handles a popup warning that collected volume was not entered; it takes and returns nothing and
 * offers three commands wrapped in SynchronizedCommand with ExecuteOneAtATime, which keeps a
 * second tap from starting the same handler while one is still running. Back and the flow-meter
 * pulse command take the same path: pop this page, then finish the run. Confirm instead unwinds to
 * the root before finishing. Every handler clears UILivre on entry and sets it again at the end.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Verion;
using Verion.Domain.Application.Messaging;
using Verion.Presentation.View;

namespace Sprayer.Core.ViewModel.PopUp.Avisos
{
    public class AvisoVolumeColetadoNaoInformadoPopUpViewModel : ModeloApresentacao<Void, Void>
    {
        private readonly SynchronizedCommand comandoBtnVoltar;
        private readonly SynchronizedCommand comandoBtnConfirmar;
        private readonly SynchronizedCommand comandoCalcularPulsosFluxometroComando;

        public AvisoVolumeColetadoNaoInformadoPopUpViewModel(Bus bus, MessageDialog messageDialog, NavigationController navigationController)
            : base(bus, messageDialog, navigationController)
        {
            comandoBtnVoltar = new SynchronizedCommand(
                () => TaskBtnVoltar(),
                SynchronizationBehavior.ExecuteOneAtATime
            );
            comandoBtnConfirmar = new SynchronizedCommand(
                () => TaskBtnConfirmar(),
                SynchronizationBehavior.ExecuteOneAtATime
            );
            comandoCalcularPulsosFluxometroComando = new SynchronizedCommand(
                () => TaskCalcularPulsosFluxometroComando(),
                SynchronizationBehavior.ExecuteOneAtATime
            );
        }

        public override ICommand BtnVoltar => comandoBtnVoltar;
        public override ICommand BtnConfirmar => comandoBtnConfirmar;
        /// <summary>
        /// The public name here, not the field's or the handler's, is the one a binding must use to
        /// reach this command.
        /// </summary>
        public ICommand CalcularPulsosFluxometroComandoViewModel => comandoCalcularPulsosFluxometroComando;

        private async Task TaskCalcularPulsosFluxometroComando()
        {
            UILivre = false;

            await NavigationController.PopAsync().WithSync();

            await Finish(Void.Value);

            UILivre = true;
        }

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
            // Popping to the root before Finish removes every page above the root, not only this
            // popup, so any pages between the root and this popup are gone when the run completes.
            await NavigationController.PopToRootAsync().WithSync();
            await Finish(Void.Value).WithSync();
            UILivre = true;
        }

        protected override Task OnRunStarting(Void input)
        {
            UILivre = true;
            return base.OnRunStarting(input);
        }
    }
}
