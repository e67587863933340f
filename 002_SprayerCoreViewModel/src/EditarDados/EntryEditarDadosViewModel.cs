/*
 * Holds one editable value for an entry screen: OnRunStarting seeds ValorBindado from the run's
 * input, the view binds and changes it, and the confirm command pops the screen before finishing
 * the run with whatever the value is then.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Verion.Presentation.View;

namespace Sprayer.Core.ViewModel.EditarDados
{
    public enum EnumNumOuTexto
    {
        Texto,
        Numerico
    }

    /// <summary>
    /// Edits one value: the run starts with the value it is given, Confirmar returns what was
    /// typed and Cancelar returns nothing.
    /// </summary>
    public class EntryEditarDadosViewModel<TIn, TOut> : ModeloApresentacao<TIn, TOut>
    {
        private TOut valorBindado;

        public EntryEditarDadosViewModel(NavigationController navigationController)
            : base(null, null, navigationController)
        {
            BtnConfirmar = new SynchronizedCommand(TaskBtnConfirmar);
        }

        public override ICommand BtnConfirmar { get; }

        public TOut ValorBindado
        {
            get => valorBindado;
            set => Definir(ref valorBindado, value);
        }

        private async Task TaskBtnConfirmar()
        {
            UILivre = false;
            await NavigationController.PopAsync();
            await Finish(ValorBindado);
            UILivre = true;
        }

        protected override Task OnRunStarting(TIn input)
        {
            // The input carries over only when it already is a TOut (an int input with TOut int);
            // an input of another type, or null, starts the value at TOut's default.
            ValorBindado = input is TOut valor ? valor : default;
            return base.OnRunStarting(input);
        }
    }
}
