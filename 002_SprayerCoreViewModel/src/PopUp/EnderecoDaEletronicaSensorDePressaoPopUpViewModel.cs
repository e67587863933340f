/*
 * Shows a popup that leads to three pressure sensor screens: address configuration, sensor
 * configuration and a zeroing warning popup. All three are injected as presenters. Each handler is
 * wrapped in a SynchronizedCommand and exposed as an ICommand for binding. Every navigation
 * handler pops this popup, runs its presenter through the NavigationController and awaits Finish.
 * UILivre is kept false until those three steps end. The back handler only pops and finishes.
 * OnRunStarting puts UILivre back to true whenever the popup starts a run.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Sprayer.Core.ViewModel.Configuracao;
using Sprayer.Core.ViewModel.PopUp.Avisos;
using Verion;
using Verion.Domain.Application.Messaging;
using Verion.Presentation.View;
using Verion.Presentation.View.UseCase;

namespace Sprayer.Core.ViewModel.PopUp
{
    public class EnderecoDaEletronicaSensorDePressaoPopUpViewModel : ModeloApresentacao<Void, Void>
    {
        /// <summary>
        /// Each readonly presenter is bound to a single command and reused on every press.
        /// AvisoZerarSensorPressaoPopUpViewModel is itself another popup, so choosing it replaces
        /// this popup with that one.
        /// </summary>
        private readonly PresenterBase<ConfiguracaoEnderecoSensorDePressaoViewModel, Void, Void> configuracaoEnderecoSensorDePressao;
        private readonly PresenterBase<ConfiguracaoSensorPressaoViewModel, Void, Void> configuracaoSensorPressao;
        private readonly PresenterBase<AvisoZerarSensorPressaoPopUpViewModel, Void, Void> avisoZerarSensorPressaoPopUp;

        public EnderecoDaEletronicaSensorDePressaoPopUpViewModel(Bus bus,
            MessageDialog messageDialog,
            NavigationController navigationController,
            PresenterBase<ConfiguracaoEnderecoSensorDePressaoViewModel, Void, Void> configuracaoEnderecoSensorDePressao,
            PresenterBase<ConfiguracaoSensorPressaoViewModel, Void, Void> configuracaoSensorPressao,
            PresenterBase<AvisoZerarSensorPressaoPopUpViewModel, Void, Void> avisoZerarSensorPressaoPopUp)
            : base(bus, messageDialog, navigationController)
        {
            this.configuracaoEnderecoSensorDePressao = configuracaoEnderecoSensorDePressao;
            this.configuracaoSensorPressao = configuracaoSensorPressao;
            this.avisoZerarSensorPressaoPopUp = avisoZerarSensorPressaoPopUp;

            // The commands are created once and stored in readonly fields. The getter-only
            // properties below therefore always return the same command objects.
            comandoBtnVoltar = new SynchronizedCommand(TaskBtnVoltar, SynchronizationBehavior.CurrentSynchronizationContext);
            comandoBtnConfirmar = new SynchronizedCommand(TaskBtnConfirmar, SynchronizationBehavior.CurrentSynchronizationContext);
            comandoConfiguracaoEnderecoSensorDePressao = new SynchronizedCommand(TaskConfiguracaoEnderecoSensorDePressao, SynchronizationBehavior.CurrentSynchronizationContext);
            comandoConfiguracaoSensorPressao = new SynchronizedCommand(TaskConfiguracaoSensorPressao, SynchronizationBehavior.CurrentSynchronizationContext);
            comandoAvisoZerarSensorPressaoPopUp = new SynchronizedCommand(TaskAvisoZerarSensorPressaoPopUp, SynchronizationBehavior.CurrentSynchronizationContext);
        }
        
        private readonly SynchronizedCommand comandoBtnVoltar;
        public override ICommand BtnVoltar => comandoBtnVoltar;

        private readonly SynchronizedCommand comandoBtnConfirmar;
        public override ICommand BtnConfirmar => comandoBtnConfirmar;

        private readonly SynchronizedCommand comandoConfiguracaoEnderecoSensorDePressao;
        public ICommand ConfiguracaoEnderecoSensorDePressao => comandoConfiguracaoEnderecoSensorDePressao;

        private readonly SynchronizedCommand comandoConfiguracaoSensorPressao;
        public ICommand ConfiguracaoSensorPressao => comandoConfiguracaoSensorPressao;

        private readonly SynchronizedCommand comandoAvisoZerarSensorPressaoPopUp;
        public ICommand AvisoZerarSensorPressaoPopUp => comandoAvisoZerarSensorPressaoPopUp;

        /// <summary>
        /// The sequence is pop, then run the sensor configuration presenter, then finish. Popping
        /// first keeps this popup from remaining beneath the new screen. Because there is no
        /// try/finally, UILivre is reset to true only if all three awaits complete.
        /// </summary>
        private async Task TaskConfiguracaoSensorPressao()
        {
            UILivre = false;
            await NavigationController.PopAsync();
            await NavigationController.RunAsync(configuracaoSensorPressao);
            await Finish();
            UILivre = true;

        }

        /// <summary>
        /// Uses the same pop, run and finish order, targeting the sensor address configuration
        /// presenter.
        /// </summary>
        private async Task TaskConfiguracaoEnderecoSensorDePressao()
        {
            UILivre = false;
            await NavigationController.PopAsync();
            await NavigationController.RunAsync(configuracaoEnderecoSensorDePressao);
            await Finish();
            UILivre = true;

        }

        /// <summary>
        /// Uses the same order again, with the zeroing warning popup as the target. This means one
        /// popup is closed before the next is run.
        /// </summary>
        private async Task TaskAvisoZerarSensorPressaoPopUp()
        {
            UILivre = false;
            await NavigationController.PopAsync();
            await NavigationController.RunAsync(avisoZerarSensorPressaoPopUp);
            await Finish();
            UILivre = true;

        }
        
        /// <summary>
        /// The back path pops and finishes without running any other presenter. As an async void
        /// override, it cannot be awaited, and UILivre becomes true only after Finish resumes.
        /// </summary>
        public override async void TaskBtnVoltar()
        {
            UILivre = false;
            await NavigationController.PopAsync().WithSync();
            await Finish().WithSync();
            UILivre = true;
        }
        
        /// <summary>
        /// UILivre is switched off and straight back on. The returned task is already complete and
        /// no navigation happens.
        /// </summary>
        public Task TaskBtnConfirmar()
        {
            UILivre = false;
            UILivre = true;
            return Task.CompletedTask;
        }
        /// <summary>
        /// Resets UILivre before the base start logic so that every run begins with the flag set.
        /// </summary>
        protected override Task OnRunStarting(Void input)
        {
            UILivre = true;
            return base.OnRunStarting(input);
        }
    }
}
