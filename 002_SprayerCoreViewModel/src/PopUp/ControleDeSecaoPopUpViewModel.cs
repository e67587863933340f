/*
 * Runs the section control pop-up. Its two buttons each close the pop-up and open a further
 * screen: section cut inertia or electronics address. Each handler clears UILivre, sets its button
 * to Pressionado, pops the current navigation entry, pushes its presenter with RunAsync, finishes
 * this presenter, and then restores the button to Normal and UILivre to true. BtnVoltar pops and
 * finishes, BtnConfirmar does no navigation, and OnRunStarting re-enables UILivre whenever the
 * pop-up is run.
 */
using Sprayer.Core.Estados;
using Sprayer.Core.ViewModel.Configuracao;
using Sprayer.Core.ViewModel.Informacao;
using System.Threading.Tasks;
using System.Windows.Input;
using Verion;
using Verion.Domain.Application.Messaging;
using Verion.Presentation.View;
using Verion.Presentation.View.UseCase;

namespace Sprayer.Core.ViewModel.PopUp
{
    public class ControleDeSecaoPopUpViewModel : ModeloApresentacao<Void, Void>
    {
        /// <summary>
        /// These presenters are injected once and pushed again on each press of their buttons.
        /// </summary>
        private readonly PresenterBase<InerciaDoCorteDasSecoesViewModel, Void, Void> inerciaDoCorteDasSecoesViewModel;
        private readonly PresenterBase<EnderecoDaEletronicaViewModel, Void, Void> enderecoDaEletronicaViewModel;

        private readonly SynchronizedCommand comandoBtnInerciaDoCorteDeSecao;
        private readonly SynchronizedCommand comandoBtnEndereco;
        private readonly SynchronizedCommand comandoBtnVoltar;
        private readonly SynchronizedCommand comandoBtnConfirmar;

        /// <summary>
        /// These fields back EstadoInerciaNoCorteDeSecao and EstadoEndereco, and start at the enum
        /// default.
        /// </summary>
        private EstadosDoBotao estadoInerciaNoCorteDeSecao;
        private EstadosDoBotao estadoEndereco;


        /// <summary>
        /// The order in which the commands are created has no effect, because each command only
        /// wraps its handler until it is executed.
        /// </summary>
        public ControleDeSecaoPopUpViewModel
            (Bus bus,
            MessageDialog messageDialog,
            NavigationController navigationController,
            PresenterBase<InerciaDoCorteDasSecoesViewModel, Void, Void> inerciaDoCorteDasSecoesViewModel,
            PresenterBase<EnderecoDaEletronicaViewModel, Void, Void> enderecoDaEletronicaViewModel)
            : base(bus, messageDialog, navigationController)
        {
            this.inerciaDoCorteDasSecoesViewModel = inerciaDoCorteDasSecoesViewModel;
            this.enderecoDaEletronicaViewModel = enderecoDaEletronicaViewModel;

            comandoBtnVoltar = new SynchronizedCommand(TaskBtnVoltar);
            comandoBtnConfirmar = new SynchronizedCommand(TaskBtnConfirmar);
            comandoBtnInerciaDoCorteDeSecao = new SynchronizedCommand(TaskBtnInerciaDoCorteDeSecao);
            comandoBtnEndereco = new SynchronizedCommand(TaskBtnEndereco);
        }

        public override ICommand BtnVoltar => comandoBtnVoltar;
        public override ICommand BtnConfirmar => comandoBtnConfirmar;

        /// <summary>
        /// The back action pushes nothing. Being async void, its exceptions cannot be awaited by
        /// the caller, and a failure in either await leaves UILivre false.
        /// </summary>
        public override async void TaskBtnVoltar()

        {
            UILivre = false;

            await NavigationController.PopAsync().WithSync();

            await this.Finish(Void.Value).WithSync();

            UILivre = true;
        }

        /// <summary>
        /// Does no navigation. UILivre ends as true, and the returned task is already complete.
        /// </summary>
        public Task TaskBtnConfirmar()
        {
            UILivre = false;

            UILivre = true;
            return Task.CompletedTask;
        }

        /// <summary>
        /// These properties return the same command instances built in the constructor.
        /// </summary>
        public ICommand BtnInerciaDoCorteDeSecao => comandoBtnInerciaDoCorteDeSecao;
        public ICommand BtnEndereco => comandoBtnEndereco;

        /// <summary>
        /// The setter raises PropertyChanged only when the value differs. For example, Pressionado
        /// followed by Normal raises two notifications, while setting Normal twice raises one.
        /// </summary>
        public EstadosDoBotao EstadoInerciaNoCorteDeSecao
        {
            get
            {
                return estadoInerciaNoCorteDeSecao;
            }

            set
            {
                if (estadoInerciaNoCorteDeSecao != value)
                {
                    estadoInerciaNoCorteDeSecao = value;
                    OnPropertyChanged(nameof(EstadoInerciaNoCorteDeSecao));
                }
            }
        }

        /// <summary>
        /// Driven only by TaskBtnEndereco.
        /// </summary>
        public EstadosDoBotao EstadoEndereco
        {
            get
            {
                return estadoEndereco;
            }

            set
            {
                if (estadoEndereco != value)
                {
                    estadoEndereco = value;
                    OnPropertyChanged(nameof(EstadoEndereco));
                }
            }
        }

        /// <summary>
        /// The pop comes before the push, and Finish runs after the task from RunAsync completes.
        /// If any await throws, the state stays Pressionado and UILivre stays false.
        /// </summary>
        public async Task TaskBtnInerciaDoCorteDeSecao()
        {
            UILivre = false;

            EstadoInerciaNoCorteDeSecao = EstadosDoBotao.Pressionado;

            await NavigationController.PopAsync();
            await NavigationController.RunAsync<Void>(inerciaDoCorteDasSecoesViewModel, NavigationAction.Push);

            await this.Finish(Void.Value);
            EstadoInerciaNoCorteDeSecao = EstadosDoBotao.Normal;

            UILivre = true;
        }

        /// <summary>
        /// Same steps as TaskBtnInerciaDoCorteDeSecao, but it pushes the electronics address
        /// presenter and uses EstadoEndereco.
        /// </summary>
        public async Task TaskBtnEndereco()
        {
            UILivre = false;

            EstadoEndereco = EstadosDoBotao.Pressionado;

            await NavigationController.PopAsync();
            await NavigationController.RunAsync<Void>(enderecoDaEletronicaViewModel, NavigationAction.Push);

            await this.Finish(Void.Value);
            EstadoEndereco = EstadosDoBotao.Normal;

            UILivre = true;
        }

        /// <summary>
        /// Resets UILivre to true before the base start logic on every run, so the pop-up opens
        /// enabled even if a previous handler stopped partway.
        /// </summary>
        protected override Task OnRunStarting(Void input)
        {

            UILivre = true;
            return base.OnRunStarting(input);
        }
    }
}
