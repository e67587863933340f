using Verion;
using Verion.Domain.Application.Messaging;
using Verion.Presentation.View;

namespace Sprayer.Core.ViewModel.Configuracao
{
    /// <summary>
    /// Advanced control settings (controller constants); Cancelar returns, Confirmar changes nothing.
    /// </summary>
    public class ConfiguracaoAvancadaDeControleViewModel : ModeloApresentacao<Void, Void>
    {
        public ConfiguracaoAvancadaDeControleViewModel(Bus bus, MessageDialog messageDialog, NavigationController navigationController)
            : base(bus, messageDialog, navigationController)
        {
        }
    }
}
