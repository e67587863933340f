using Verion;
using Verion.Domain.Application.Messaging;
using Verion.Presentation.View;

namespace Sprayer.Core.ViewModel.Configuracao
{
    /// <summary>
    /// Advanced valve settings (valve openings); Cancelar returns, Confirmar changes nothing.
    /// </summary>
    public class ConfiguracaoAvancadaDeValvulaViewModel : ModeloApresentacao<Void, Void>
    {
        public ConfiguracaoAvancadaDeValvulaViewModel(Bus bus, MessageDialog messageDialog, NavigationController navigationController)
            : base(bus, messageDialog, navigationController)
        {
        }
    }
}
