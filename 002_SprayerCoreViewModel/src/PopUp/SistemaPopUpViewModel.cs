/*
 * A menu that routes to three screens, each through the base Abrir with fecharAntes true, so the
 * menu is removed before its target runs and its own run ends after the target returns. Each
 * button has its own state field, set to Pressionado on tap and back to Normal once the target
 * finishes.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Sprayer.Core.Estados;
using Sprayer.Core.ViewModel.Configuracao;
using Sprayer.Core.ViewModel.Informacao;
using Verion;
using Verion.Domain.Application.Messaging;
using Verion.Presentation.View;
using Verion.Presentation.View.UseCase;

namespace Sprayer.Core.ViewModel.PopUp
{
    /// <summary>
    /// System menu: installation settings, simulation speed and system information.
    /// </summary>
    public class SistemaPopUpViewModel : ModeloApresentacao<Void, Void>
    {
        /// <summary>
        /// The three fields start at Normal, the enum's first value and default; each is changed
        /// only by its matching command's callback.
        /// </summary>
        private EstadosDoBotao estadoConfiguracao;
        private EstadosDoBotao estadoVelocidadeSimulacao;
        private EstadosDoBotao estadoInformacao;

        public SistemaPopUpViewModel(Bus bus, MessageDialog messageDialog, NavigationController navigationController,
            PresenterBase<ConfiguracaoDeInstalacaoViewModel, Void, Void> configuracaoDeInstalacao,
            PresenterBase<ConfigurarVelocidadeSimulacaoStartViewModel, Void, Void> configurarVelocidadeSimulacaoStart,
            PresenterBase<InformacaoDoSistemaViewModel, Void, Void> informacaoDoSistema)
            : base(bus, messageDialog, navigationController)
        {
            // The targets' presenters are typed Void to Void, so no value comes back and this menu
            // finishes with none; UILivre stays false on the popped menu until the end.
            BtnConfiguracaoDeInstalacao = new SynchronizedCommand(() => Abrir(configuracaoDeInstalacao, estado => EstadoConfiguracao = estado, true));
            BtnVelocidadeDeSimulacao = new SynchronizedCommand(() => Abrir(configurarVelocidadeSimulacaoStart, estado => EstadoVelocidadeSimulacao = estado, true));
            BtnInformacao = new SynchronizedCommand(() => Abrir(informacaoDoSistema, estado => EstadoInformacao = estado, true));
        }

        public ICommand BtnConfiguracaoDeInstalacao { get; }
        public ICommand BtnVelocidadeDeSimulacao { get; }
        public ICommand BtnInformacao { get; }

        public EstadosDoBotao EstadoConfiguracao
        {
            get => estadoConfiguracao;
            set => Definir(ref estadoConfiguracao, value);
        }

        public EstadosDoBotao EstadoVelocidadeSimulacao
        {
            get => estadoVelocidadeSimulacao;
            set => Definir(ref estadoVelocidadeSimulacao, value);
        }

        public EstadosDoBotao EstadoInformacao
        {
            get => estadoInformacao;
            set => Definir(ref estadoInformacao, value);
        }
    }
}
