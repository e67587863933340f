using Verion;
using Verion.Domain.Application.Messaging;
using Verion.Presentation.View;

namespace Sprayer.Core.ViewModel.PopUp.Avisos
{
    /// <summary>
    /// Pressure sensor warning; both of its buttons close it.
    /// </summary>
    public class AvisoSensorDePressaoPopUpViewModel : ModeloApresentacao<Void, Void>
    {
        public AvisoSensorDePressaoPopUpViewModel(Bus bus, MessageDialog messageDialog, NavigationController navigationController)
            : base(bus, messageDialog, navigationController)
        {
        }
    }
}
