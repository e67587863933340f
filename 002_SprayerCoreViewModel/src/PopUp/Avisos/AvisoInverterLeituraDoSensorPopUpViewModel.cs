using Verion;
using Verion.Domain.Application.Messaging;
using Verion.Presentation.View;

namespace Sprayer.Core.ViewModel.PopUp.Avisos
{
    /// <summary>
    /// Information pop-up on inverting the work switch's sensor reading; back or a tap outside closes it.
    /// </summary>
    public class AvisoInverterLeituraDoSensorPopUpViewModel : ModeloApresentacao<Void, Void>
    {
        public AvisoInverterLeituraDoSensorPopUpViewModel(Bus bus, MessageDialog messageDialog, NavigationController navigationController)
            : base(bus, messageDialog, navigationController)
        {
        }
    }
}
