/*
 * Chooses which of three settable DataTemplates renders an item: each EnumTelaRoot value maps to
 * its own template, and anything else falls back to the Operacao template.
 */
using Sprayer.Core.Estados;
using System;
using Xamarin.Forms;

namespace Sprayer.TemplateSelector
{
    public class RootTemplateSelector : DataTemplateSelector
    {
        public DataTemplate Operacao { get; set; }

        public DataTemplate Configuracao { get; set; }

        public DataTemplate Navegacao { get; set; }


        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            switch (item)
            {
                case EnumTelaRoot e:
                    switch (e)
                    {
                        case EnumTelaRoot.Configuracao:
                            return Configuracao;
                        case EnumTelaRoot.Operacao:
                            return Operacao;
                        case EnumTelaRoot.Navegacao:
                            return Navegacao;
                        // An EnumTelaRoot value with no matching case, such as one cast from an
                        // undefined integer, throws rather than falling back.
                        default:
                            throw new InvalidOperationException("Template não encontrado");
                    }
                // Items that are not EnumTelaRoot, null included, get the Operacao template
                // instead of an exception.
                default:
                    return Operacao;

            }


        }
    }
}
