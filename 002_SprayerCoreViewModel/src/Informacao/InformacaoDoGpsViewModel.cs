/*
 * Screen with no state of its own: it only inherits the back command, which pops it and then
 * finishes its run with no result.
 */
using Verion;
using Verion.Domain.Application.Messaging;
using Verion.Presentation.View;

namespace Sprayer.Core.ViewModel.Informacao
{
    /// <summary>
    /// GPS information screen; Voltar returns.
    /// </summary>
    public class InformacaoDoGpsViewModel : ModeloApresentacao<Void, Void>
    {
        public InformacaoDoGpsViewModel(Bus bus, MessageDialog messageDialog, NavigationController navigationController)
            : base(bus, messageDialog, navigationController)
        {
        }
    }
}
