using Sprayer.Core.ViewModel.EditarDados;
using Sprayer.View.EditarDados;
using Verion.Presentation.View;
using Verion.Presentation.View.Layout.XamarinForms.Controls;
using Xamarin.Forms;

namespace Sprayer.View
{
    /// <summary>
    /// A screen page whose fields are edited on <see cref="EntryEditarDados"/>: a tap on an entry
    /// opens it with the entry's value, and the value that Confirmar returns goes back into the entry.
    /// </summary>
    public class ContentPageComEntryEdit : ContentPage
    {
        public ContentPageComEntryEdit()
        {
        }

        public ContentPageComEntryEdit(NavigationController navigationController)
        {
            DescendantAdded += (_, adicionado) =>
            {
                if (!(adicionado.Element is Entry entry)) return;
                entry.Focused += async (__, ___) =>
                {
                    entry.Unfocus();
                    var numerico = entry as ProportionalNumericEntry;
                    var editor = EntryEditarDados.Factory(navigationController, entry.Placeholder, numerico != null ? EnumNumOuTexto.Numerico : EnumNumOuTexto.Texto);
                    var valor = await navigationController.RunAsync(editor, numerico != null ? numerico.Number : (object)entry.Text);
                    if (valor == null) return;
                    if (numerico != null) numerico.Number = (double)valor;
                    else entry.Text = (string)valor;
                };
            };
        }
    }
}
