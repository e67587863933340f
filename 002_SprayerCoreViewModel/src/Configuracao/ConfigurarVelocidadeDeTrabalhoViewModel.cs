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
    /// Work speed settings; Voltar returns.
    /// </summary>
    public class ConfigurarVelocidadeDeTrabalhoViewModel : ModeloApresentacao<Void, Void>
    {
        public ConfigurarVelocidadeDeTrabalhoViewModel(Bus bus, MessageDialog messageDialog, NavigationController navigationController)
            : base(bus, messageDialog, navigationController)
        {
        }
    }
}
