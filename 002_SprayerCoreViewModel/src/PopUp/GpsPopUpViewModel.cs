/*
 * Shows a popup with one button that opens the GPS information screen, plus back and confirm
 * buttons. Beyond UILivre, it tracks a bindable button state, EstadoInformacao, which the
 * information handler sets to Pressionado while it navigates and to Normal when it is done. That
 * handler pops this popup, runs the injected presenter and awaits Finish. OnRunStarting sets
 * UILivre to true on every run.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Sprayer.Core.Estados;
using Sprayer.Core.ViewModel.Informacao;
using Verion;
using Verion.Domain.Application.Messaging;
using Verion.Presentation.View;
using Verion.Presentation.View.UseCase;

namespace Sprayer.Core.ViewModel.PopUp
{
    public class GpsPopUpViewModel : ModeloApresentacao<Void, Void>
    {
        public GpsPopUpViewModel(Bus bus, 
            MessageDialog messageDialog, 
            NavigationController navigationController, 
            PresenterBase<InformacaoDoGpsViewModel, Void, Void> informacaoDoGpsViewModel) : base(bus, messageDialog, navigationController)
        {
            this.informacaoDoGpsViewModel = informacaoDoGpsViewModel;
            comandoBtnInformacaoDoGps = new SynchronizedCommand(TaskBtnInformacaoDoGps, SynchronizationBehavior.CurrentSynchronizationContext);
            comandoBtnVoltar = new SynchronizedCommand(TaskBtnVoltar, SynchronizationBehavior.CurrentSynchronizationContext);
            comandoBtnConfirmar = new SynchronizedCommand(TaskBtnConfirmar, SynchronizationBehavior.CurrentSynchronizationContext);
        }
        
        /// <summary>
        /// This presenter is run by TaskBtnInformacaoDoGps. The same instance is reused on each
        /// press.
        /// </summary>
        private readonly PresenterBase<InformacaoDoGpsViewModel, Void, Void> informacaoDoGpsViewModel;

        private readonly SynchronizedCommand comandoBtnVoltar;
        public override ICommand BtnVoltar => comandoBtnVoltar;

        private readonly SynchronizedCommand comandoBtnConfirmar;
        public override ICommand BtnConfirmar => comandoBtnConfirmar;

        private readonly SynchronizedCommand comandoBtnInformacaoDoGps;
        public ICommand BtnInformacaoDoGps => comandoBtnInformacaoDoGps;

        private EstadosDoBotao estadoInformacao;
        /// <summary>
        /// This is the button state the view binds to. The setter below raises change notification
        /// only on a real change.
        /// </summary>
        public EstadosDoBotao EstadoInformacao
        {
            get
            {
                return estadoInformacao;
            }
            set
            {
                // The equality guard prevents a PropertyChanged event when the same state is
                // assigned again, for example Normal set while the state is already Normal.
                if (estadoInformacao == value) return;
                estadoInformacao = value;
                OnPropertyChanged(nameof(EstadoInformacao));
            }
        }

        /// <summary>
        /// The state moves to Pressionado before navigation and back to Normal after Finish. If any
        /// await throws, both EstadoInformacao and UILivre keep their in-progress values.
        /// </summary>
        public async Task TaskBtnInformacaoDoGps()
        {
            UILivre = false;
            EstadoInformacao = EstadosDoBotao.Pressionado;
            await NavigationController.PopAsync();
            await NavigationController.RunAsync(informacaoDoGpsViewModel);
            await Finish();
            EstadoInformacao = EstadosDoBotao.Normal;
            UILivre = true;

        }
        /// <summary>
        /// Pops and finishes without touching EstadoInformacao. Because it is async void, the
        /// caller cannot await it.
        /// </summary>
        public override async void TaskBtnVoltar()
        {
            UILivre = false;
            await NavigationController.PopAsync().WithSync();
            await Finish().WithSync();
            UILivre = true;
        }
        
        /// <summary>
        /// Ends with UILivre true and a completed task. It does no navigation.
        /// </summary>
        public Task TaskBtnConfirmar()
        {
            UILivre = false;
            UILivre = true;
            return Task.CompletedTask;
        }
        /// <summary>
        /// UILivre is made true before the base start logic so that each run begins with the flag
        /// set.
        /// </summary>
        protected override Task OnRunStarting(Void input)
        {
            UILivre = true;
            return base.OnRunStarting(input);
        }
    }
}
