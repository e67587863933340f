/*
 * Shows a popup whose main button opens the tank filling screen, with back and confirm buttons
 * beside it. EstadoEncher records the main button's state for the view. It is Pressionado while
 * the fill handler pops this popup, runs the injected presenter and awaits Finish, and Normal once
 * those steps are done. UILivre is false during the same window. OnRunStarting resets UILivre to
 * true at each run start.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Sprayer.Core.Estados;
using Sprayer.Core.ViewModel.Configuracao;
using Verion;
using Verion.Domain.Application.Messaging;
using Verion.Presentation.View;
using Verion.Presentation.View.UseCase;

namespace Sprayer.Core.ViewModel.PopUp
{
    public class OperacaoTanquePopUpViewModel : ModeloApresentacao<Void, Void>
    {
        public OperacaoTanquePopUpViewModel(Bus bus, 
            MessageDialog messageDialog, 
            NavigationController navigationController,
            PresenterBase<EncherTanqueViewModel, Void, Void> encherTanqueViewModel) : base(bus, messageDialog, navigationController)
        {
            this.encherTanqueViewModel = encherTanqueViewModel;
            comandoBtnEncherTanque = new SynchronizedCommand(TaskBtnEncherTanque, SynchronizationBehavior.CurrentSynchronizationContext);
            comandoBtnVoltar = new SynchronizedCommand(TaskBtnVoltar, SynchronizationBehavior.CurrentSynchronizationContext);
            comandoBtnConfirmar = new SynchronizedCommand(TaskBtnConfirmar, SynchronizationBehavior.CurrentSynchronizationContext);
        }
        
        private readonly SynchronizedCommand comandoBtnEncherTanque;
        public ICommand BtnEncherTanque => comandoBtnEncherTanque;

        private readonly SynchronizedCommand comandoBtnVoltar;
        public override ICommand BtnVoltar => comandoBtnVoltar;

        private readonly SynchronizedCommand comandoBtnConfirmar;
        public override ICommand BtnConfirmar => comandoBtnConfirmar;

        /// <summary>
        /// The single target presenter, run by TaskBtnEncherTanque and reused on every press.
        /// </summary>
        private readonly PresenterBase<EncherTanqueViewModel, Void, Void> encherTanqueViewModel;

        private EstadosDoBotao estadoEncher;
        /// <summary>
        /// The state is only announced to the view when it changes. Repeated assignments of the
        /// same value raise no event.
        /// </summary>
        public EstadosDoBotao EstadoEncher
        {
            get
            {
                return estadoEncher;
            }
            set
            {
                if (estadoEncher == value) return;
                estadoEncher = value;
                OnPropertyChanged(nameof(EstadoEncher));
            }
        }
        /// <summary>
        /// The state and UILivre are set before PopAsync and restored after Finish. If a step
        /// throws, the button remains Pressionado and UILivre remains false.
        /// </summary>
        public async Task TaskBtnEncherTanque()
        {
            UILivre = false;
            EstadoEncher = EstadosDoBotao.Pressionado;
            await NavigationController.PopAsync();
            await NavigationController.RunAsync(encherTanqueViewModel);
            await Finish();
            EstadoEncher = EstadosDoBotao.Normal;
            UILivre = true;

        }
        /// <summary>
        /// The back path pops and finishes without running the fill presenter, and EstadoEncher is
        /// left as it is.
        /// </summary>
        public override async void TaskBtnVoltar()
        {
            UILivre = false;
            await NavigationController.PopAsync().WithSync();
            await Finish().WithSync();
            UILivre = true;
        }
        
        /// <summary>
        /// Toggles UILivre and returns an already completed task. It neither navigates nor
        /// finishes.
        /// </summary>
        public Task TaskBtnConfirmar()
        {
            UILivre = false;
            UILivre = true;
            return Task.CompletedTask;
        }

        /// <summary>
        /// Forcing UILivre true before the base logic lets each run start with the flag set.
        /// </summary>
        protected override Task OnRunStarting(Void input)
        {
            UILivre = true;
            return base.OnRunStarting(input);
        }
    }
}
