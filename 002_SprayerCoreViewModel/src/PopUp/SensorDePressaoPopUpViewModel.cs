/*
 * A menu whose two buttons each open another screen through the base Abrir with fecharAntes set:
 * the menu pops itself, runs the chosen screen, then finishes its own run. EstadoZerar and
 * EstadoConfigurar hold which button shows pressed meanwhile.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Sprayer.Core.Estados;
using Sprayer.Core.ViewModel.Configuracao;
using Sprayer.Core.ViewModel.PopUp.Avisos;
using Verion;
using Verion.Domain.Application.Messaging;
using Verion.Presentation.View;
using Verion.Presentation.View.UseCase;

namespace Sprayer.Core.ViewModel.PopUp
{
    /// <summary>
    /// Pressure sensor menu: zero the sensor (through its warning) or set it up.
    /// </summary>
    public class SensorDePressaoPopUpViewModel : ModeloApresentacao<Void, Void>
    {
        private EstadosDoBotao estadoZerar;
        private EstadosDoBotao estadoConfigurar;

        public SensorDePressaoPopUpViewModel(Bus bus, MessageDialog messageDialog, NavigationController navigationController,
            PresenterBase<AvisoZerarSensorPressaoPopUpViewModel, Void, Void> avisoZerarSensorPressaoPopUp,
            PresenterBase<ConfiguracaoSensorPressaoViewModel, Void, Void> configuracaoSensorPressao)
            : base(bus, messageDialog, navigationController)
        {
            // Because the menu is popped before RunAsync, the warning or settings screen takes its
            // place instead of stacking over it, and this run finishes only once that screen
            // returns.
            BtnAvisoZerarSensorDePressao = new SynchronizedCommand(() => Abrir(avisoZerarSensorPressaoPopUp, estado => EstadoZerar = estado, true));
            BtnConfigurarSensorDePressao = new SynchronizedCommand(() => Abrir(configuracaoSensorPressao, estado => EstadoConfigurar = estado, true));
        }

        public ICommand BtnAvisoZerarSensorDePressao { get; }
        public ICommand BtnConfigurarSensorDePressao { get; }

        public EstadosDoBotao EstadoZerar
        {
            get => estadoZerar;
            set => Definir(ref estadoZerar, value);
        }

        public EstadosDoBotao EstadoConfigurar
        {
            get => estadoConfigurar;
            set => Definir(ref estadoConfigurar, value);
        }
    }
}
