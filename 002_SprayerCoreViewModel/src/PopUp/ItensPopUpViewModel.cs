/*
 * Shared behaviour for three menu pop-ups whose items open nothing: every item button runs one
 * command, which marks EstadoInformacao pressed, pops the menu, finishes its run and then restores
 * Normal. The three subclasses add only their type, so each can be resolved as its own presenter.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Sprayer.Core.Estados;
using Verion;
using Verion.Domain.Application.Messaging;
using Verion.Presentation.View;

namespace Sprayer.Core.ViewModel.PopUp
{
    /// <summary>
    /// A menu of six items that name no screen (Rover, RTK, Piloto): an item shows its pressed
    /// state and closes the menu.
    /// </summary>
    public abstract class ItensPopUpViewModel : ModeloApresentacao<Void, Void>
    {
        private EstadosDoBotao estadoInformacao;

        protected ItensPopUpViewModel(Bus bus, MessageDialog messageDialog, NavigationController navigationController)
            : base(bus, messageDialog, navigationController)
        {
            // The chained assignment gives all six properties one SynchronizedCommand instance, so
            // the command cannot tell which item was tapped and one EstadoInformacao stands for
            // them all.
            BtnItem1 = BtnItem2 = BtnItem3 = BtnItem4 = BtnItem5 = BtnItem6 = new SynchronizedCommand(TaskBtnItem);
        }

        public ICommand BtnItem1 { get; }
        public ICommand BtnItem2 { get; }
        public ICommand BtnItem3 { get; }
        public ICommand BtnItem4 { get; }
        public ICommand BtnItem5 { get; }
        public ICommand BtnItem6 { get; }

        public EstadosDoBotao EstadoInformacao
        {
            get => estadoInformacao;
            set => Definir(ref estadoInformacao, value);
        }

        /// <summary>
        /// UILivre goes false before the pop so controls stay disabled across the awaits; it and
        /// the state are set back after Finish, on the already popped instance.
        /// </summary>
        private async Task TaskBtnItem()
        {
            UILivre = false;
            EstadoInformacao = EstadosDoBotao.Pressionado;
            await NavigationController.PopAsync();
            await Finish();
            EstadoInformacao = EstadosDoBotao.Normal;
            UILivre = true;
        }
    }

    public class RoverPopUpViewModel : ItensPopUpViewModel
    {
        public RoverPopUpViewModel(Bus bus, MessageDialog messageDialog, NavigationController navigationController)
            : base(bus, messageDialog, navigationController)
        {
        }
    }

    public class RTKPopUpViewModel : ItensPopUpViewModel
    {
        public RTKPopUpViewModel(Bus bus, MessageDialog messageDialog, NavigationController navigationController)
            : base(bus, messageDialog, navigationController)
        {
        }
    }

    public class PilotoPopUpViewModel : ItensPopUpViewModel
    {
        public PilotoPopUpViewModel(Bus bus, MessageDialog messageDialog, NavigationController navigationController)
            : base(bus, messageDialog, navigationController)
        {
        }
    }
}
