/*
 * Has no state or commands of its own. A single page built on it is opened from the section,
 * theoretical dose and calibration information screens.
 */
using Verion;
using Verion.Domain.Application.Messaging;
using Verion.Presentation.View;

namespace Sprayer.Core.ViewModel.Configuracao
{
    /// <summary>
    /// Section widths; Cancelar returns, Confirmar changes nothing.
    /// </summary>
    public class LarguraDasSecoesViewModel : ModeloApresentacao<Void, Void>
    {
        public LarguraDasSecoesViewModel(Bus bus, MessageDialog messageDialog, NavigationController navigationController)
            : base(bus, messageDialog, navigationController)
        {
        }
    }
}
