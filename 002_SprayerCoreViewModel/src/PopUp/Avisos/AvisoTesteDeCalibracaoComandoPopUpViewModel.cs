using System.Threading.Tasks;
using System.Windows.Input;
using Verion;
using Verion.Domain.Application.Messaging;
using Verion.Presentation.View;

namespace Sprayer.Core.ViewModel.PopUp.Avisos
{
    /// <summary>
    /// Calibration-test warning: takes no input and reports a nullable bool, true when the
    /// collected-volume path closes it and null when the user backs out.
    /// </summary>
    public class AvisoTesteDeCalibracaoComandoPopUpViewModel : ModeloApresentacao<Void, bool?>
    {
        private readonly SynchronizedCommand comandoBtnVoltar;
        private readonly SynchronizedCommand comandoBtnConfirmar;
        private readonly SynchronizedCommand comandoAvisoVolumeColetadoNaoInformadoPopUp;

        public AvisoTesteDeCalibracaoComandoPopUpViewModel(Bus bus, MessageDialog messageDialog, NavigationController navigationController)
            : base(bus, messageDialog, navigationController)
        {
            // ExecuteOneAtATime keeps repeated taps from popping the navigation stack more than
            // once while a close is still running; Voltar's async void handler checks UILivre itself.
            comandoBtnVoltar = new SynchronizedCommand(
                () => TaskBtnVoltar(),
                SynchronizationBehavior.ExecuteOneAtATime
            );
            comandoBtnConfirmar = new SynchronizedCommand(
                () => TaskBtnConfirmar(),
                SynchronizationBehavior.ExecuteOneAtATime
            );
            comandoAvisoVolumeColetadoNaoInformadoPopUp = new SynchronizedCommand(
                () => TaskAvisoVolumeColetadoNaoInformadoPopUp(),
                SynchronizationBehavior.ExecuteOneAtATime
            );
        }

        public override ICommand BtnVoltar => comandoBtnVoltar;
        public override ICommand BtnConfirmar => comandoBtnConfirmar;
        public ICommand AvisoVolumeColetadoNaoInformadoPopUp => comandoAvisoVolumeColetadoNaoInformadoPopUp;

        /// <summary>
        /// Pops this pop-up before finishing, so the caller receives true only once the warning is
        /// off screen.
        /// </summary>
        public async Task TaskAvisoVolumeColetadoNaoInformadoPopUp()
        {
            UILivre = false;
            await NavigationController.PopAsync().WithSync();
            await Finish(true).WithSync();
            UILivre = true;
        }

        /// <summary>
        /// async void because it overrides the base member, so its command cannot wait for it: a
        /// back press while a close is running is dropped here. A null result tells the caller the
        /// user backed out without choosing.
        /// </summary>
        public override async void TaskBtnVoltar()
        {
            if (!UILivre) return;
            UILivre = false;
            await NavigationController.PopAsync().WithSync();
            await Finish(null).WithSync();
            UILivre = true;
        }

        /// <summary>
        /// Only toggles UILivre; it neither navigates nor finishes, so the caller gets no result
        /// from this button.
        /// </summary>
        public Task TaskBtnConfirmar()
        {
            UILivre = false;

            UILivre = true;

            return Task.CompletedTask;
        }

        /// <summary>
        /// Re-enables the UI on every run, since each close path leaves it to the final assignment.
        /// </summary>
        protected override Task OnRunStarting(Void input)
        {
            UILivre = true;

            return base.OnRunStarting(input);
        }
    }
}
