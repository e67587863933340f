/*
 * Has nothing beyond the base: the inherited back command removes the screen from navigation and
 * ends its run returning nothing.
 */
using Verion;
using Verion.Domain.Application.Messaging;
using Verion.Presentation.View;

namespace Sprayer.Core.ViewModel.Informacao
{
    /// <summary>
    /// System information screen; Voltar returns.
    /// </summary>
    public class InformacaoDoSistemaViewModel : ModeloApresentacao<Void, Void>
    {
        public InformacaoDoSistemaViewModel(Bus bus, MessageDialog messageDialog, NavigationController navigationController)
            : base(bus, messageDialog, navigationController)
        {
        }
    }
}
