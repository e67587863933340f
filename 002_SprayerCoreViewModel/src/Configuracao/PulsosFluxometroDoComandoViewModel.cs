using Verion;
using Verion.Domain.Application.Messaging;
using Verion.Presentation.View;

namespace Sprayer.Core.ViewModel.Configuracao
{
    /// <summary>
    /// Flowmeter pulses of the command; Voltar returns, Confirmar changes nothing.
    /// </summary>
    public class PulsosFluxometroDoComandoViewModel : ModeloApresentacao<Void, Void>
    {
        public PulsosFluxometroDoComandoViewModel(Bus bus, MessageDialog messageDialog, NavigationController navigationController)
            : base(bus, messageDialog, navigationController)
        {
        }
    }
}
