/*
 * Shows a popup that offers a single configuration screen, injected as a presenter, alongside back
 * and confirm buttons. The constructor binds one SynchronizedCommand per handler and exposes each
 * as an ICommand. The navigation handler pops this popup, runs the presenter and awaits Finish.
 * UILivre stays false across those steps. OnRunStarting resets UILivre to true at the start of
 * each run.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Sprayer.Core.ViewModel.Configuracao;
using Verion;
using Verion.Domain.Application.Messaging;
using Verion.Presentation.View;
using Verion.Presentation.View.UseCase;

namespace Sprayer.Core.ViewModel.PopUp
{
    public class EnderecoDaEletronicaCorteDasSecoesPopUpViewModel : ModeloApresentacao<Void, Void>
    {
        /// <summary>
        /// This is the only presenter this popup can open. The same instance is run on every press.
        /// </summary>
        private readonly PresenterBase<InerciaDoCorteDasSecoesViewModel, Void, Void> inerciaDoCorteDasSecoes;

        public EnderecoDaEletronicaCorteDasSecoesPopUpViewModel(Bus bus,
            MessageDialog messageDialog,
            NavigationController navigationController,
            PresenterBase<InerciaDoCorteDasSecoesViewModel, Void, Void> inerciaDoCorteDasSecoes)
            : base(bus, messageDialog, navigationController)
        {
            this.inerciaDoCorteDasSecoes = inerciaDoCorteDasSecoes;

            comandoBtnVoltar = new SynchronizedCommand(TaskBtnVoltar, SynchronizationBehavior.CurrentSynchronizationContext);
            comandoBtnConfirmar = new SynchronizedCommand(TaskBtnConfirmar, SynchronizationBehavior.CurrentSynchronizationContext);
            comandoInerciaDoCorteDasSecoes = new SynchronizedCommand(TaskInerciaDoCorteDasSecoes, SynchronizationBehavior.CurrentSynchronizationContext);
        }
        
        private readonly SynchronizedCommand comandoBtnVoltar;
        public override ICommand BtnVoltar => comandoBtnVoltar;
        
        private readonly SynchronizedCommand comandoBtnConfirmar;
        public override ICommand BtnConfirmar => comandoBtnConfirmar;

        private readonly SynchronizedCommand comandoInerciaDoCorteDasSecoes;
        public ICommand InerciaDoCorteDasSecoes => comandoInerciaDoCorteDasSecoes;

        /// <summary>
        /// The order matters. The popup is popped before the target runs, and Finish comes only
        /// after RunAsync's task completes. UILivre returns to true only if none of the three
        /// awaits throws.
        /// </summary>
        private async Task TaskInerciaDoCorteDasSecoes()
        {
            UILivre = false;
            await NavigationController.PopAsync();
            await NavigationController.RunAsync(inerciaDoCorteDasSecoes);
            await Finish();
            UILivre = true;

        }
        
        /// <summary>
        /// Leaves without opening anything, by popping and then finishing. Because it is async
        /// void, the caller gets no task to await.
        /// </summary>
        public override async void TaskBtnVoltar()
        {
            UILivre = false;
            await NavigationController.PopAsync().WithSync();
            await Finish().WithSync();
            UILivre = true;
        }
        
        /// <summary>
        /// This returns an already completed task after toggling UILivre, so it neither navigates
        /// nor finishes the popup.
        /// </summary>
        public Task TaskBtnConfirmar()
        {
            UILivre = false;
            UILivre = true;
            return Task.CompletedTask;
        }
        /// <summary>
        /// Forcing UILivre true before the base logic means each run starts with the flag set.
        /// </summary>
        protected override Task OnRunStarting(Void input)
        {
            UILivre = true;
            return base.OnRunStarting(input);
        }
    }
}
