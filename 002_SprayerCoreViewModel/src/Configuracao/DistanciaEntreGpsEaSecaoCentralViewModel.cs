/*
 * Handles choosing whether the distance between the GPS and the central section is set backward or
 * forward. The two direction handlers keep exactly one of the two button states Pressionado and
 * the other Normal. Forward is pressed from the start. Voltar pops navigation and then completes
 * the presentation through Finish. Confirmar completes at once after setting UILivre off and on,
 * without sending anything on the Bus.
 */
using Sprayer.Core.Estados;
using System.Threading.Tasks;
using System.Windows.Input;
using Verion;
using Verion.Domain.Application.Messaging;
using Verion.Presentation.View;

namespace Sprayer.Core.ViewModel.Configuracao
{
    public class DistanciaEntreGpsEaSecaoCentralViewModel : ModeloApresentacao<Void, Void>
    {
        /// <summary>
        /// Not set in the constructor. It keeps the enum's default value until a direction handler
        /// runs.
        /// </summary>
        private EstadosDoBotao estadoBtnDistanciaGpsSecaoCentralParaTras;
        private EstadosDoBotao estadoBtnDistanciaGpsSecaoCentralParaFrente;
        private readonly SynchronizedCommand comandoBtnDistanciaGpsSecaoCentralParaTras;
        private readonly SynchronizedCommand comandoBtnDistanciaGpsSecaoCentralParaFrente;
        private readonly SynchronizedCommand comandoBtnVoltar;
        private readonly SynchronizedCommand comandoBtnConfirmar;

        public DistanciaEntreGpsEaSecaoCentralViewModel(Bus bus, MessageDialog messageDialog, NavigationController navigationController) : base(bus, messageDialog, navigationController)
        {
            // Forward starts selected. Writing the field directly skips PropertyChanged, since no
            // view is bound yet during construction.
            estadoBtnDistanciaGpsSecaoCentralParaFrente = EstadosDoBotao.Pressionado;

            comandoBtnDistanciaGpsSecaoCentralParaTras = new SynchronizedCommand(TaskBtnDistanciaGpsSecaoCentralParaTras);
            comandoBtnDistanciaGpsSecaoCentralParaFrente = new SynchronizedCommand(TaskBtnDistanciaGpsSecaoCentralParaFrente);
            comandoBtnVoltar = new SynchronizedCommand(TaskBtnVoltar);
            comandoBtnConfirmar = new SynchronizedCommand(TaskBtnConfirmar);
        }
    
        public ICommand BtnDistanciaGpsSecaoCentralParaTras => comandoBtnDistanciaGpsSecaoCentralParaTras;
        public ICommand BtnDistanciaGpsSecaoCentralParaFrente => comandoBtnDistanciaGpsSecaoCentralParaFrente;
        public override ICommand BtnVoltar => comandoBtnVoltar;
        public override ICommand BtnConfirmar => comandoBtnConfirmar;

        /// <summary>
        /// Raises PropertyChanged only on an actual change. Pressing the already selected direction
        /// again sets the same values and raises no notification.
        /// </summary>
        public EstadosDoBotao EstadoBtnDistanciaGpsSecaoCentralParaTras
        {
            get => estadoBtnDistanciaGpsSecaoCentralParaTras;
            set
            {
                if (estadoBtnDistanciaGpsSecaoCentralParaTras != value)
                {
                    estadoBtnDistanciaGpsSecaoCentralParaTras = value;
                    OnPropertyChanged();
                }
            }
        }
        public EstadosDoBotao EstadoBtnDistanciaGpsSecaoCentralParaFrente
        {
            get => estadoBtnDistanciaGpsSecaoCentralParaFrente;
            set
            {
                if (estadoBtnDistanciaGpsSecaoCentralParaFrente != value)
                {
                    estadoBtnDistanciaGpsSecaoCentralParaFrente = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Backward becomes Pressionado and forward becomes Normal in one synchronous step, so the
        /// pair never shows both pressed. UILivre is set false and back to true within the same
        /// call.
        /// </summary>
        public Task TaskBtnDistanciaGpsSecaoCentralParaTras()
        {
            UILivre = false;
            EstadoBtnDistanciaGpsSecaoCentralParaTras = EstadosDoBotao.Pressionado;
            EstadoBtnDistanciaGpsSecaoCentralParaFrente = EstadosDoBotao.Normal;
            UILivre = true;
            return Task.CompletedTask;
        }

        /// <summary>
        /// Forward is selected and backward is released. This is the same steps as the backward
        /// handler with the two roles swapped.
        /// </summary>
        public Task TaskBtnDistanciaGpsSecaoCentralParaFrente()
        {
            UILivre = false;
            EstadoBtnDistanciaGpsSecaoCentralParaFrente = EstadosDoBotao.Pressionado;
            EstadoBtnDistanciaGpsSecaoCentralParaTras = EstadosDoBotao.Normal;
            UILivre = true;
            return Task.CompletedTask;
        }

        /// <summary>
        /// Navigation pops first, then Finish with Void.Value ends the presentation. UILivre turns
        /// true only once both awaited calls have returned.
        /// </summary>
        public override async void TaskBtnVoltar()
        {
            UILivre = false;

            await NavigationController.PopAsync().WithSync();
            await Finish(Void.Value).WithSync();

            UILivre = true;
        }

        /// <summary>
        /// Returns a completed task without touching the Bus or navigation. The selected direction
        /// remains only in this view model's fields and the screen does not close.
        /// </summary>
        public Task TaskBtnConfirmar()
        {
            UILivre = false;

            UILivre = true;
            return Task.CompletedTask;
        }

        protected override Task OnRunStarting(Void input)
        {
            // Each time the screen runs, the UI starts free, and then the base start logic
            // follows.
            UILivre = true;
            return base.OnRunStarting(input);
        }
    }
}
