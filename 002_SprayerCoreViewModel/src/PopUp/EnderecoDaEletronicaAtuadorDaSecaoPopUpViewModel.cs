/*
 * Shows a popup from which the user can open one of two configuration screens, each injected as a
 * presenter, or go back. The constructor stores both presenters and wraps every handler in a
 * SynchronizedCommand, which is exposed through an ICommand property for binding. Each navigation
 * handler takes the same path. It pops this popup, runs the chosen presenter through the
 * NavigationController, then awaits Finish. UILivre stays false until all three steps finish.
 * OnRunStarting sets UILivre back to true at the start of every run.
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
    public class EnderecoDaEletronicaAtuadorDaSecaoPopUpViewModel : ModeloApresentacao<Void, Void>
    {
        /// <summary>
        /// Passed to RunAsync by TaskInerciaDoCorteDeSecaoAtuador. Because the field is readonly,
        /// every press runs this same presenter instance.
        /// </summary>
        private readonly PresenterBase<InerciaDoCorteDeSecaoAtuadorViewModel, Void, Void> inerciaDoCorteDeSecaoAtuador;
        private readonly PresenterBase<ConfiguracaoDeEnderecoAtuadorViewModel, Void, Void> configuracaoDeEnderecoAtuador;

        public EnderecoDaEletronicaAtuadorDaSecaoPopUpViewModel(Bus bus,
            MessageDialog messageDialog,
            NavigationController navigationController,
            PresenterBase<InerciaDoCorteDeSecaoAtuadorViewModel, Void, Void> inerciaDoCorteDeSecaoAtuador,
            PresenterBase<ConfiguracaoDeEnderecoAtuadorViewModel, Void, Void> configuracaoDeEnderecoAtuador)
            : base(bus, messageDialog, navigationController)
        {
            this.inerciaDoCorteDeSecaoAtuador = inerciaDoCorteDeSecaoAtuador;
            this.configuracaoDeEnderecoAtuador = configuracaoDeEnderecoAtuador;

            // The commands are built once here and never replaced, so the getter-only properties
            // below always return the same instances to the view.
            comandoBtnVoltar = new SynchronizedCommand(TaskBtnVoltar, SynchronizationBehavior.CurrentSynchronizationContext);
            comandoBtnConfirmar = new SynchronizedCommand(TaskBtnConfirmar, SynchronizationBehavior.CurrentSynchronizationContext);
            comandoInerciaDoCorteDeSecaoAtuador = new SynchronizedCommand(TaskInerciaDoCorteDeSecaoAtuador, SynchronizationBehavior.CurrentSynchronizationContext);
            comandoConfiguracaoDeEnderecoAtuador = new SynchronizedCommand(TaskConfiguracaoDeEnderecoAtuador, SynchronizationBehavior.CurrentSynchronizationContext);
        }

        private readonly SynchronizedCommand comandoBtnVoltar;
        public override ICommand BtnVoltar => comandoBtnVoltar;

        private readonly SynchronizedCommand comandoBtnConfirmar;
        public override ICommand BtnConfirmar => comandoBtnConfirmar;

        private readonly SynchronizedCommand comandoInerciaDoCorteDeSecaoAtuador;
        public ICommand InerciaDoCorteDeSecaoAtuador => comandoInerciaDoCorteDeSecaoAtuador;

        private readonly SynchronizedCommand comandoConfiguracaoDeEnderecoAtuador;
        public ICommand ConfiguracaoDeEnderecoAtuador => comandoConfiguracaoDeEnderecoAtuador;

        /// <summary>
        /// PopAsync comes first so the popup leaves the navigation stack before the target
        /// presenter runs. Finish is awaited last to end this popup's own run. There is no
        /// try/finally, so UILivre returns to true only if all three awaits complete.
        /// </summary>
        private async Task TaskConfiguracaoDeEnderecoAtuador()
        {
            UILivre = false;
            await NavigationController.PopAsync();
            await NavigationController.RunAsync(configuracaoDeEnderecoAtuador);
            await Finish();
            UILivre = true;
        }

        /// <summary>
        /// Follows the same pop, run and finish order as TaskConfiguracaoDeEnderecoAtuador, with
        /// the inertia presenter as the target.
        /// </summary>
        private async Task TaskInerciaDoCorteDeSecaoAtuador()
        {
            UILivre = false;
            await NavigationController.PopAsync();
            await NavigationController.RunAsync(inerciaDoCorteDeSecaoAtuador);
            await Finish();
            UILivre = true;

        }

        /// <summary>
        /// Pops and finishes without running any other presenter. Because it is async void, the
        /// caller cannot await it, and UILivre returns to true only after both awaits resume.
        /// </summary>
        public override async void TaskBtnVoltar()
        {
            UILivre = false;
            await NavigationController.PopAsync().WithSync();
            await Finish().WithSync();
            UILivre = true;
        }

        /// <summary>
        /// UILivre ends true and the returned task is already complete. Nothing is popped or
        /// finished, so the popup remains the current view.
        /// </summary>
        public Task TaskBtnConfirmar()
        {
            UILivre = false;
			UILivre = true;
			return Task.CompletedTask;
        }
        /// <summary>
        /// UILivre is forced true before the base start logic runs, so each run begins with the
        /// flag set even if an earlier handler stopped before resetting it.
        /// </summary>
        protected override Task OnRunStarting(Void input)
        {
            UILivre = true;
            return base.OnRunStarting(input);
        }
    }
}
