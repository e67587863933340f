/*
 * Runs a small pop-up whose one action button closes the pop-up and opens the tank configuration
 * screen. TaskBtnConfigurarTanque clears UILivre and marks EstadoConfigurar as Pressionado, pops
 * the current entry, pushes the presenter with RunAsync, finishes this presenter, and then
 * restores the button and UILivre. BtnVoltar pops and finishes, and BtnConfirmar does no
 * navigation.
 */
using Sprayer.Core.Estados;
using Sprayer.Core.ViewModel.Configuracao;
using System.Threading.Tasks;
using System.Windows.Input;
using Verion;
using Verion.Domain.Application.Messaging;
using Verion.Presentation.View;
using Verion.Presentation.View.UseCase;

namespace Sprayer.Core.ViewModel.PopUp
{
    public class ConfiguracaoTanquePopUpViewModel : ModeloApresentacao<Void, Void>
    {
        /// <summary>
        /// The tank configuration presenter is injected once and pushed on every press of
        /// BtnConfigurarTanque.
        /// </summary>
        private readonly PresenterBase<ConfigurarTanqueViewModel, Void, Void> configurarTanqueViewModel;

        private readonly SynchronizedCommand comandoBtnConfigurarTanque;
        private readonly SynchronizedCommand comandoBtnVoltar;
        private readonly SynchronizedCommand comandoBtnConfirmar;

        private EstadosDoBotao estadoConfigurar;

        public ConfiguracaoTanquePopUpViewModel(
            Bus bus,
            MessageDialog messageDialog,
            NavigationController navigationController,
            PresenterBase<ConfigurarTanqueViewModel, Void, Void> configurarTanqueViewModel)
            : base(bus, messageDialog, navigationController)
        {
            this.configurarTanqueViewModel = configurarTanqueViewModel;

            comandoBtnConfigurarTanque = new SynchronizedCommand(TaskBtnConfigurarTanque);
            comandoBtnVoltar = new SynchronizedCommand(TaskBtnVoltar);
            comandoBtnConfirmar = new SynchronizedCommand(TaskBtnConfirmar);
        }

        public override ICommand BtnVoltar => comandoBtnVoltar;
        public override ICommand BtnConfirmar => comandoBtnConfirmar;
        public ICommand BtnConfigurarTanque => comandoBtnConfigurarTanque;

        /// <summary>
        /// Pops and finishes without opening another screen. Because it is async void, a failure in
        /// either await cannot be observed by the caller and leaves UILivre false.
        /// </summary>
        public override async void TaskBtnVoltar()
        {
            UILivre = false;

            await NavigationController.PopAsync().WithSync();

            await this.Finish(Void.Value).WithSync();

            UILivre = true;
        }

        /// <summary>
        /// Does no navigation. UILivre ends as true, and the task is already complete.
        /// </summary>
        public Task TaskBtnConfirmar()
        {
            UILivre = false;

            UILivre = true;
            return Task.CompletedTask;
        }

        /// <summary>
        /// The pop comes before the push, and Finish waits for the task from RunAsync. If an await
        /// throws, EstadoConfigurar stays Pressionado and UILivre stays false.
        /// </summary>
        public async Task TaskBtnConfigurarTanque()
        {
            UILivre = false;

            EstadoConfigurar = EstadosDoBotao.Pressionado;

            await NavigationController.PopAsync();
            await NavigationController.RunAsync<Void>(configurarTanqueViewModel, NavigationAction.Push);

            await this.Finish(Void.Value);
            EstadoConfigurar = EstadosDoBotao.Normal;

            UILivre = true;
        }

        /// <summary>
        /// Notifies only on a real change, so one press raises one notification for Pressionado and
        /// one for Normal.
        /// </summary>
        public EstadosDoBotao EstadoConfigurar
        {
            get
            {
                return estadoConfigurar;
            }

            set
            {
                if (estadoConfigurar != value)
                {
                    estadoConfigurar = value;
                    OnPropertyChanged(nameof(EstadoConfigurar));
                }
            }
        }
        /// <summary>
        /// Sets UILivre to true on every run before the base start logic, so the pop-up always
        /// opens enabled.
        /// </summary>
        protected override Task OnRunStarting(Void input)
        {

            UILivre = true;
            return base.OnRunStarting(input);
        }
    }
}
