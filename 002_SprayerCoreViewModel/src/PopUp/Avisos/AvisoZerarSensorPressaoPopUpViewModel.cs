/*
 * Presents a warning about zeroing the pressure sensor, taking and returning nothing. Its back and
 * confirm commands do the same work: clear UILivre, pop navigation to the root, finish the run
 * with Void.Value, then restore UILivre. OnRunStarting marks the UI free at the start of each run.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Verion;
using Verion.Domain.Application.Messaging;
using Verion.Presentation.View;

namespace Sprayer.Core.ViewModel.PopUp.Avisos
{
    public class AvisoZerarSensorPressaoPopUpViewModel : ModeloApresentacao<Void, Void>
    {
        private readonly SynchronizedCommand comandoBtnVoltar;
        private readonly SynchronizedCommand comandoBtnConfirmar;

        public AvisoZerarSensorPressaoPopUpViewModel(Bus bus, MessageDialog messageDialog, NavigationController navigationController)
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
        }

        public override ICommand BtnVoltar => comandoBtnVoltar;
        public override ICommand BtnConfirmar => comandoBtnConfirmar;

        public override async void TaskBtnVoltar()
        {
            UILivre = false;

            // Back goes to the root too rather than popping one page, so leaving by either button
            // ends on the same screen.
            await NavigationController.PopToRootAsync().WithSync();
            await Finish(Void.Value).WithSync();
            UILivre = true;
        }

        public async Task TaskBtnConfirmar()
        {
            UILivre = false;

            await NavigationController.PopToRootAsync().WithSync();
            await Finish(Void.Value).WithSync();
            UILivre = true;
        }

        protected override Task OnRunStarting(Void input)
        {
            // Set here so each run starts interactive even if an earlier run left UILivre false.
            UILivre = true;

            return base.OnRunStarting(input);
        }

    }
}
