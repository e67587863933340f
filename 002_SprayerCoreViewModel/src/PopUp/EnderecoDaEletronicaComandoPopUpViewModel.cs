/*
 * Shows a popup that routes the user to one of three configuration screens, each held as an
 * injected presenter, or back out. The constructor keeps the presenters and binds one
 * SynchronizedCommand per handler, and each command is exposed as an ICommand property. Every
 * navigation handler pops this popup (awaiting PopAsync through WithSync), runs its presenter
 * through the NavigationController and then awaits Finish. UILivre is held false across that
 * sequence. The back handler pops and finishes only, and the confirm handler leaves the navigation
 * state untouched. OnRunStarting sets UILivre true whenever a run begins.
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
    public class EnderecoDaEletronicaComandoPopUpViewModel : ModeloApresentacao<Void, Void>
    {
        /// <summary>
        /// Each of the three readonly presenters is reused on every press of its command. None is
        /// created per call.
        /// </summary>
        private readonly PresenterBase<ConfiguracaoAvancadaDeControleViewModel, Void, Void> configuracaoAvancadaDeControle;
        private readonly PresenterBase<ConfiguracaoDeEnderecoDoComandoViewModel, Void, Void> configuracaoDeEnderecoDoComando;
        private readonly PresenterBase<PulsosFluxometroDoComandoViewModel, Void, Void> pulsosFluxometroDoComando;
        public EnderecoDaEletronicaComandoPopUpViewModel(Bus bus, 
            MessageDialog messageDialog, 
            NavigationController navigationController,
            PresenterBase<ConfiguracaoAvancadaDeControleViewModel, Void, Void> configuracaoAvancadaDeControle,
            PresenterBase<ConfiguracaoDeEnderecoDoComandoViewModel, Void, Void> configuracaoDeEnderecoDoComando,
            PresenterBase<PulsosFluxometroDoComandoViewModel, Void, Void> pulsosFluxometroDoComando)
            : base(bus, messageDialog, navigationController)
        {
            this.configuracaoAvancadaDeControle = configuracaoAvancadaDeControle;
            this.configuracaoDeEnderecoDoComando = configuracaoDeEnderecoDoComando;
            this.pulsosFluxometroDoComando = pulsosFluxometroDoComando;
            // Each SynchronizedCommand is tied to exactly one handler. Adding a screen needs a
            // presenter field, a constructor parameter, a command field built here and an ICommand
            // property.
            comandoBtnVoltar = new SynchronizedCommand(TaskBtnVoltar, SynchronizationBehavior.CurrentSynchronizationContext);
            comandoBtnConfirmar = new SynchronizedCommand(TaskBtnConfirmar, SynchronizationBehavior.CurrentSynchronizationContext);
            comandoConfiguracaoAvancadaDeControle = new SynchronizedCommand(TaskConfiguracaoAvancadaDeControle, SynchronizationBehavior.CurrentSynchronizationContext);
            comandoConfiguracaoDeEnderecoDoComando = new SynchronizedCommand(TaskConfiguracaoDeEnderecoDoComando, SynchronizationBehavior.CurrentSynchronizationContext);
            comandoPulsosFluxometroDoComando = new SynchronizedCommand(TaskPulsosFluxometroDoComando, SynchronizationBehavior.CurrentSynchronizationContext);
        }

        private readonly SynchronizedCommand comandoBtnVoltar;
        public override ICommand BtnVoltar => comandoBtnVoltar;

        private readonly SynchronizedCommand comandoBtnConfirmar;
        public override ICommand BtnConfirmar => comandoBtnConfirmar;

        private readonly SynchronizedCommand comandoConfiguracaoAvancadaDeControle;
        public ICommand ConfiguracaoAvancadaDeControle => comandoConfiguracaoAvancadaDeControle;

        private readonly SynchronizedCommand comandoConfiguracaoDeEnderecoDoComando;
        public ICommand ConfiguracaoDeEnderecoDoComando => comandoConfiguracaoDeEnderecoDoComando;

        private readonly SynchronizedCommand comandoPulsosFluxometroDoComando;
        public ICommand PulsosFluxometroDoComando => comandoPulsosFluxometroDoComando;

        /// <summary>
        /// The handler is public, so it can also be awaited directly as well as through its
        /// command. It pops first, runs the advanced control presenter, then finishes this popup.
        /// UILivre is reset only when all three awaits complete, because nothing catches a failure
        /// in between.
        /// </summary>
        public async Task TaskConfiguracaoAvancadaDeControle()
        {
            UILivre = false;
            await NavigationController.PopAsync().WithSync();
            await NavigationController.RunAsync(configuracaoAvancadaDeControle);
            await Finish();
            UILivre = true;
        }

        /// <summary>
        /// Uses the same pop, run and finish sequence as TaskConfiguracaoAvancadaDeControle,
        /// targeting the command address configuration presenter.
        /// </summary>
        public async Task TaskConfiguracaoDeEnderecoDoComando()
        {
            UILivre = false;
            await NavigationController.PopAsync().WithSync();
            await NavigationController.RunAsync(configuracaoDeEnderecoDoComando);
            await Finish();
            UILivre = true;
        }

        /// <summary>
        /// Uses the same sequence again, this time with the flowmeter pulses presenter as the
        /// target.
        /// </summary>
        public async Task TaskPulsosFluxometroDoComando()
        {
            UILivre = false;
            await NavigationController.PopAsync().WithSync();
            await NavigationController.RunAsync(pulsosFluxometroDoComando);
            await Finish();
            UILivre = true;
        }

        /// <summary>
        /// This back path runs no other presenter. As an async void override, callers cannot await
        /// it. UILivre flips back to true only after Finish resumes.
        /// </summary>
        public override async void TaskBtnVoltar()
        {
            UILivre = false;
            await NavigationController.PopAsync().WithSync();
            await Finish().WithSync();
            UILivre = true;
        }

        /// <summary>
        /// The net effect is only that UILivre ends true. The task is already complete when
        /// returned and the popup stays in place.
        /// </summary>
        public Task TaskBtnConfirmar()
        {
            UILivre = false;
			UILivre = true;
			return Task.CompletedTask;
        }
        /// <summary>
        /// Setting UILivre before calling the base keeps a fresh run usable even if an earlier
        /// handler left the flag false.
        /// </summary>
        protected override Task OnRunStarting(Void input)
        {
            UILivre = true;
            return base.OnRunStarting(input);
        }
    }
}
