using Sprayer.Core.ViewModel.Sprayer;
using Verion.Aplicacao.Login.Aplicacao.Login;
using Verion.Domain.Application.Messaging;
using Verion.Presentation.View;

namespace Sprayer.Core.ViewModel.Configuracao
{
    /// <summary>
    /// Product settings, opened from the installation settings. Like the navigation guide screen
    /// beside it, Confirmar sends the spraying configuration to the machine.
    /// </summary>
    public class ConfigurarProdutoViewModel : ConfigurarGuiaDeNavegacaoViewModel
    {
        public ConfigurarProdutoViewModel(Bus bus, MessageDialog messageDialog, NavigationController navigationController,
            SprayerViewModel sprayerViewModel, SessaoUsuario sessaoUsuario)
            : base(bus, messageDialog, navigationController, sprayerViewModel, sessaoUsuario)
        {
        }
    }
}
