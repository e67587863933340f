/*
 * Runs a pop-up menu with three buttons. Each one closes the pop-up and opens a further screen:
 * control configuration, valve configuration or command address. Every button is a
 * SynchronizedCommand wrapping one Task method. That method clears UILivre, marks its button
 * Pressionado, pops the current navigation entry, pushes the chosen presenter with RunAsync,
 * finishes this presenter with Void.Value, and then puts the button back to Normal and UILivre
 * back to true. BtnVoltar only pops and finishes, and BtnConfirmar does no navigation.
 * OnRunStarting sets UILivre to true each time the pop-up is run.
 */
using Sprayer.Core.Estados;
using Sprayer.Core.ViewModel.Configuracao;
using System.Threading.Tasks;
using Verion;
using Verion.Domain.Application.Messaging;
using Verion.Presentation.View;
using Verion.Presentation.View.UseCase;
using System.Windows.Input;

namespace Sprayer.Core.ViewModel.PopUp
{
    public class ComandoAvancadoPopUpViewModel : ModeloApresentacao<Void, Void>
    {
        /// <summary>
        /// The presenters are injected once and reused on every press, so each press pushes the
        /// same presenter instance for its button.
        /// </summary>
        private readonly PresenterBase<ConfiguracaoAvancadaDeControleViewModel, Void, Void> configuracaoAvancadaDeControleViewModel;
        private readonly PresenterBase<ConfiguracaoAvancadaDeValvulaViewModel, Void, Void> configuracaoAvancadaDeValvulaViewModel;
        private readonly PresenterBase<ConfiguracaoDeEnderecoDoComandoViewModel, Void, Void> configuracaoDeEnderecoDoComandoViewModel;

        /// <summary>
        /// Each command wraps exactly one handler method below, and the public ICommand properties
        /// return these same instances for the whole life of the view model.
        /// </summary>
        private readonly SynchronizedCommand comandoBtnControle;
        private readonly SynchronizedCommand comandoBtnValvula;
        private readonly SynchronizedCommand comandoBtnEndereco;
        private readonly SynchronizedCommand comandoBtnVoltar;
        private readonly SynchronizedCommand comandoBtnConfirmar;

        /// <summary>
        /// These fields back the button states the view binds to. They hold the enum's default
        /// value until a handler first assigns Pressionado or Normal.
        /// </summary>
        private EstadosDoBotao estadoControle;
        private EstadosDoBotao estadoValvula;
        private EstadosDoBotao estadoEndereco;

        public ComandoAvancadoPopUpViewModel(
            Bus bus,
            MessageDialog messageDialog,
            NavigationController navigationController,
            PresenterBase<ConfiguracaoAvancadaDeControleViewModel, Void, Void> configuracaoAvancadaDeControleViewModel,
            PresenterBase<ConfiguracaoAvancadaDeValvulaViewModel, Void, Void> configuracaoAvancadaDeValvulaViewModel,
            PresenterBase<ConfiguracaoDeEnderecoDoComandoViewModel, Void, Void> configuracaoDeEnderecoDoComandoViewModel)
            : base(bus, messageDialog, navigationController)
        {
            this.configuracaoAvancadaDeControleViewModel = configuracaoAvancadaDeControleViewModel;
            this.configuracaoAvancadaDeValvulaViewModel = configuracaoAvancadaDeValvulaViewModel;
            this.configuracaoDeEnderecoDoComandoViewModel = configuracaoDeEnderecoDoComandoViewModel;

            comandoBtnControle = new SynchronizedCommand(TaskBtnControle);
            comandoBtnValvula = new SynchronizedCommand(TaskBtnValvula);
            comandoBtnEndereco = new SynchronizedCommand(TaskBtnEndereco);
            comandoBtnVoltar = new SynchronizedCommand(TaskBtnVoltar);
            comandoBtnConfirmar = new SynchronizedCommand(TaskBtnConfirmar);
        }

        public ICommand BtnControle => comandoBtnControle;
        public ICommand BtnValvula => comandoBtnValvula;
        public ICommand BtnEndereco => comandoBtnEndereco;
        public override ICommand BtnVoltar => comandoBtnVoltar;
        public override ICommand BtnConfirmar => comandoBtnConfirmar;

        /// <summary>
        /// The setter raises PropertyChanged only when the value really changes. A press that moves
        /// the state to Pressionado gives one notification, and the return to Normal at the end
        /// gives a second. Assigning the value it already holds raises nothing.
        /// </summary>
        public EstadosDoBotao EstadoControle
        {
            get
            {
                return estadoControle;
            }

            set
            {
                if (estadoControle != value)
                {
                    estadoControle = value;
                    OnPropertyChanged(nameof(EstadoControle));
                }
            }
        }

        public EstadosDoBotao EstadoValvula
        {
            get
            {
                return estadoValvula;
            }

            set
            {
                if (estadoValvula != value)
                {
                    estadoValvula = value;
                    OnPropertyChanged(nameof(EstadoValvula));
                }
            }
        }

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
        /// The current entry is popped before the control screen is pushed, and Finish runs only
        /// after the task from RunAsync completes. If any awaited call throws, the lines after it
        /// are skipped, so EstadoControle stays Pressionado and UILivre stays false.
        /// </summary>
        public async Task TaskBtnControle()
        {
            UILivre = false;

            EstadoControle = EstadosDoBotao.Pressionado;

            await NavigationController.PopAsync();
            await NavigationController.RunAsync<Void>(configuracaoAvancadaDeControleViewModel, NavigationAction.Push);

            await this.Finish(Void.Value);
            EstadoControle = EstadosDoBotao.Normal;

            UILivre = true;
        }

        /// <summary>
        /// Same sequence as TaskBtnControle, but it pushes the valve configuration presenter and
        /// drives EstadoValvula.
        /// </summary>
        public async Task TaskBtnValvula()
        {
            UILivre = false;

            EstadoValvula = EstadosDoBotao.Pressionado;

            await NavigationController.PopAsync();
            await NavigationController.RunAsync<Void>(configuracaoAvancadaDeValvulaViewModel, NavigationAction.Push);

            await this.Finish(Void.Value);
            EstadoValvula = EstadosDoBotao.Normal;

            UILivre = true;

        }

        /// <summary>
        /// Same sequence as TaskBtnControle, but it pushes the command address presenter and drives
        /// EstadoEndereco.
        /// </summary>
        public async Task TaskBtnEndereco()
        {
            UILivre = false;

            EstadoEndereco = EstadosDoBotao.Pressionado;

            await NavigationController.PopAsync();
            await NavigationController.RunAsync<Void>(configuracaoDeEnderecoDoComandoViewModel, NavigationAction.Push);

            await this.Finish(Void.Value);
            EstadoEndereco = EstadosDoBotao.Normal;

            UILivre = true;

        }

        /// <summary>
        /// The back action pops and finishes without pushing another screen. Because it is async
        /// void, no caller can await it or catch what it throws, and a failure in either await
        /// leaves UILivre false.
        /// </summary>
        public override async void TaskBtnVoltar()
        {
            UILivre = false;

            await NavigationController.PopAsync().WithSync();

            await this.Finish(Void.Value).WithSync();

            UILivre = true;
        }

        /// <summary>
        /// Does no navigation and changes no button state. UILivre ends as true whatever it held
        /// before, and the completed task lets the command finish at once.
        /// </summary>
        public Task TaskBtnConfirmar()
        {
            UILivre = false;

            UILivre = true;
            return Task.CompletedTask;
        }

        /// <summary>
        /// Sets UILivre to true before the base start logic on every run. The pop-up therefore
        /// opens enabled even if an earlier handler stopped between clearing the flag and restoring
        /// it.
        /// </summary>
        protected override Task OnRunStarting(Void input)
        {

            UILivre = true;
            return base.OnRunStarting(input);
        }
    }
}
