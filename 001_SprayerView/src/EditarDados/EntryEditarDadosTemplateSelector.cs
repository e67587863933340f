/*
 * Chooses the Xamarin.Forms template for an edit-data entry from a bound EnumNumOuTexto value:
 * Texto gives the Texto template, Numerico gives Numero.
 */
using Sprayer.Core.ViewModel.EditarDados;
using System;
using Xamarin.Forms;

namespace Sprayer.View.EditarDados
{
    public class EntryEditarDadosTemplateSelector : DataTemplateSelector
    {
        public DataTemplate Texto { get; set; }
        public DataTemplate Numero { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            if (item is EnumNumOuTexto enumNumOuTexto)
            {
                switch (enumNumOuTexto)
                {
                    case EnumNumOuTexto.Texto:
                        return Texto;
                    case EnumNumOuTexto.Numerico:
                        return Numero;
                    default:
                        // An undefined enum value, such as one cast from an integer, throws here
                        // instead of falling back.
                        throw new InvalidOperationException("Template não encontrado");
                }
            }

            // Any item that is not an EnumNumOuTexto, null included, gets the numeric template.
            return Numero;
        }
    }
}
