/*
 * Shows a speed warning popup that takes and returns nothing, with two commands, each wrapped in
 * SynchronizedCommand with ExecuteOneAtATime. Back removes only this page and completes the run,
 * while confirm sends navigation to the root screen. UILivre is cleared while a command works and
 * restored when it ends, and OnRunStarting sets it before the popup is used.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Verion;
using Verion.Domain.Application.Messaging;
using Verion.Presentation.View;

namespace Sprayer.Core.ViewModel.PopUp.Avisos
{
    public class AvisoVelocidadeViewModel : ModeloApresentacao<Void, Void>
    {
        private readonly SynchronizedCommand comandoBtnVoltar;
        private readonly SynchronizedCommand comandoBtnConfirmar;

        public AvisoVelocidadeViewModel(Bus bus, MessageDialog messageDialog, NavigationController navigationController)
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
            // Clearing UILivre first marks the screen busy while the page is popped and the run is
            // finished with Void.Value, the only value a Void result can carry.
            UILivre = false;
            await NavigationController.PopAsync().WithSync();
            await Finish(Void.Value).WithSync();
            UILivre = true;
        }

        /// <summary>
        /// Returns to the root screen through PopToRootAsync without calling Finish, so this run is not
        /// completed here.
        /// </summary>
        public Task TaskBtnConfirmar()
        {
            UILivre = false;

            NavigationController.PopToRootAsync();

            UILivre = true;

            return Task.CompletedTask;
        }

        protected override Task OnRunStarting(Void input)
        {
            UILivre = true;

            return base.OnRunStarting(input);
        }
    }
}
