/*
 * Lets the user choose whether the distance between the GPS and the application point is measured
 * backward or forward. The two direction buttons work as a pair: pressing one sets it to
 * Pressionado and sets the other to Normal. They start with ParaFrente pressed. Voltar pops the
 * screen and finishes the presentation. Confirmar only sets UILivre false and back to true, and
 * completes at once.
 */
using Sprayer.Core.Estados;
using System.Threading.Tasks;
using System.Windows.Input;
using Verion;
using Verion.Domain.Application.Messaging;
using Verion.Presentation.View;

namespace Sprayer.Core.ViewModel.Configuracao
{
    public class DistanciaEntreGpsEaAplicacaoViewModel : ModeloApresentacao<Void, Void>
    {
        private readonly SynchronizedCommand comandoBtnDistanciaGpsAplicacaoParaTras;
        private readonly SynchronizedCommand comandoBtnDistanciaGpsAplicacaoParaFrente;
        private readonly SynchronizedCommand comandoBtnVoltar;
        private readonly SynchronizedCommand comandoBtnConfirmar;
        /// <summary>
        /// ParaTras is not set in the constructor, so it keeps the enum's default value until a
        /// button is pressed.
        /// </summary>
        private EstadosDoBotao estadoBtnDistanciaGpsAplicacaoParaTras;
        private EstadosDoBotao estadoBtnDistanciaGpsAplicacaoParaFrente;
  
        public DistanciaEntreGpsEaAplicacaoViewModel(Bus bus, MessageDialog messageDialog, NavigationController navigationController) : base(bus, messageDialog, navigationController)
        {
            // Forward is the initial choice. The backing field is set directly, so no
            // PropertyChanged is raised during construction.
            estadoBtnDistanciaGpsAplicacaoParaFrente = EstadosDoBotao.Pressionado;

            comandoBtnDistanciaGpsAplicacaoParaTras = new SynchronizedCommand(TaskBtnDistanciaGpsAplicacaoParaTras);
            comandoBtnDistanciaGpsAplicacaoParaFrente = new SynchronizedCommand(TaskBtnDistanciaGpsAplicacaoParaFrente);
            comandoBtnVoltar = new SynchronizedCommand(TaskBtnVoltar);
            comandoBtnConfirmar = new SynchronizedCommand(TaskBtnConfirmar);
        }

        public ICommand BtnDistanciaGpsAplicacaoParaTras => comandoBtnDistanciaGpsAplicacaoParaTras;
        public ICommand BtnDistanciaGpsAplicacaoParaFrente => comandoBtnDistanciaGpsAplicacaoParaFrente;
        public override ICommand BtnVoltar => comandoBtnVoltar;
        public override ICommand BtnConfirmar => comandoBtnConfirmar;
        /// <summary>
        /// Notifies only on a real change. Each direction handler sets both states, so only the
        /// properties whose values actually change raise a notification.
        /// </summary>
        public EstadosDoBotao EstadoBtnDistanciaGpsAplicacaoParaTras
        {
            get => estadoBtnDistanciaGpsAplicacaoParaTras;
            set
            {
                if (estadoBtnDistanciaGpsAplicacaoParaTras != value)
                {
                    estadoBtnDistanciaGpsAplicacaoParaTras = value;
                    OnPropertyChanged();
                }
            }
        }
        public EstadosDoBotao EstadoBtnDistanciaGpsAplicacaoParaFrente
        {
            get => estadoBtnDistanciaGpsAplicacaoParaFrente;
            set
            {
                if (estadoBtnDistanciaGpsAplicacaoParaFrente != value)
                {
                    estadoBtnDistanciaGpsAplicacaoParaFrente = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Selects backward. The pressed and released states are set in the same synchronous call,
        /// so the view never sees both buttons pressed. The handler returns a completed task
        /// because nothing is awaited.
        /// </summary>
        public Task TaskBtnDistanciaGpsAplicacaoParaTras()
        {
            UILivre = false;
            EstadoBtnDistanciaGpsAplicacaoParaTras = EstadosDoBotao.Pressionado;
            EstadoBtnDistanciaGpsAplicacaoParaFrente = EstadosDoBotao.Normal;
            UILivre = true;
            return Task.CompletedTask;
        }

        /// <summary>
        /// Selects forward, the mirror of the backward handler: ParaFrente becomes Pressionado and
        /// ParaTras becomes Normal.
        /// </summary>
        public Task TaskBtnDistanciaGpsAplicacaoParaFrente()
        {
            UILivre = false;
            EstadoBtnDistanciaGpsAplicacaoParaFrente = EstadosDoBotao.Pressionado;
            EstadoBtnDistanciaGpsAplicacaoParaTras = EstadosDoBotao.Normal;
            UILivre = true;
            return Task.CompletedTask;
        }

        /// <summary>
        /// The screen pops before Finish completes the presentation with Void.Value. The UI is
        /// freed only after both awaits return.
        /// </summary>
        public override async void TaskBtnVoltar()
        {
            UILivre = false;

            await NavigationController.PopAsync().WithSync();
            await Finish(Void.Value).WithSync();

            UILivre = true;
        }

        /// <summary>
        /// Completes synchronously without using the Bus or navigation, so the screen stays open
        /// and the chosen direction is kept only in this view model.
        /// </summary>
        public Task TaskBtnConfirmar()
        {
            UILivre = false;

            UILivre = true;
            return Task.CompletedTask;
        }

        protected override Task OnRunStarting(Void input)
        {
            // Frees the UI each time the screen is run, before the base start logic.
            UILivre = true;
            return base.OnRunStarting(input);
        }
    }
}
