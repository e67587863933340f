/*
 * Has no state or commands of its own; its behaviour comes entirely from ModeloApresentacao, built
 * with the shared bus, dialog and navigation controller.
 */
using Verion;
using Verion.Domain.Application.Messaging;
using Verion.Presentation.View;

namespace Sprayer.Core.ViewModel.Configuracao
{
    /// <summary>
    /// Work sensor settings; Voltar returns.
    /// </summary>
    public class ConfigurarSensorDeTrabalhoViewModel : ModeloApresentacao<Void, Void>
    {
        public ConfigurarSensorDeTrabalhoViewModel(Bus bus, MessageDialog messageDialog, NavigationController navigationController)
            : base(bus, messageDialog, navigationController)
        {
        }
    }
}
