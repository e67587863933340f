using System;
using System.Windows.Input;
using Sprayer.Core.Estados;
using Sprayer.Core.ViewModel.PopUp;
using Verion.Domain.Application.Messaging;
using Verion.Presentation.View;
using Verion.Presentation.View.UseCase;
using Void = Verion.Void;

namespace Sprayer.Core.ViewModel.Configuracao
{
    /// <summary>
    /// Pressure sensor setup. Its Endereço da eletrônica button opens the sensor's electronics
    /// menu, which can open this screen in turn, so that menu is handed over when it is first used.
    /// </summary>
    public class ConfiguracaoSensorPressaoViewModel : ModeloApresentacao<Void, Void>
    {
        private EstadosDoBotao estadoBtnEnderecoDaEletronica;

        public ConfiguracaoSensorPressaoViewModel(Bus bus, MessageDialog messageDialog, NavigationController navigationController,
            Func<PresenterBase<EnderecoDaEletronicaSensorDePressaoPopUpViewModel, Void, Void>> enderecoDaEletronicaSensorDePressaoPopUp)
            : base(bus, messageDialog, navigationController)
        {
            BtnEnderecoDaEletronica = new SynchronizedCommand(() => Abrir(enderecoDaEletronicaSensorDePressaoPopUp(), estado => EstadoBtnEnderecoDaEletronica = estado));
        }

        public ICommand BtnEnderecoDaEletronica { get; }

        public EstadosDoBotao EstadoBtnEnderecoDaEletronica
        {
            get => estadoBtnEnderecoDaEletronica;
            set => Definir(ref estadoBtnEnderecoDaEletronica, value);
        }
    }
}
