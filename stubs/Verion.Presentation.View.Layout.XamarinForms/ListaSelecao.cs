// Stand-in for the Verion framework's selection list: a picker over ListaItens whose choice is
// ItemSelecionado.
using System.Collections;
using Xamarin.Forms;

namespace Verion.Presentation.View.Layout.XamarinForms.Pages.ListaSelecao
{
    public enum DirecaoSeta
    {
        Baixo,
        Direita
    }

    public class ListaSelecaoBorda : Picker
    {
        public static readonly BindableProperty ListaItensProperty = BindableProperty.Create(nameof(ListaItens), typeof(IList),
            typeof(ListaSelecaoBorda), propertyChanged: (lista, _, itens) =>
            {
                var selecao = (ListaSelecaoBorda)lista;
                selecao.ItemsSource = (IList)itens;
                selecao.Mostrar();
            });

        public static readonly BindableProperty ItemSelecionadoProperty = BindableProperty.Create(nameof(ItemSelecionado), typeof(object),
            typeof(ListaSelecaoBorda), defaultBindingMode: BindingMode.TwoWay,
            propertyChanged: (lista, _, __) => ((ListaSelecaoBorda)lista).Mostrar());

        private bool mostrando;

        public ListaSelecaoBorda()
        {
            SelectedIndexChanged += (_, __) =>
            {
                if (!mostrando && SelectedIndex >= 0) ItemSelecionado = SelectedItem;
            };
        }

        public IList ListaItens
        {
            get => (IList)GetValue(ListaItensProperty);
            set => SetValue(ListaItensProperty, value);
        }

        public object ItemSelecionado
        {
            get => GetValue(ItemSelecionadoProperty);
            set => SetValue(ItemSelecionadoProperty, value);
        }

        public FontAttributes AtributosFonte
        {
            get => FontAttributes;
            set => FontAttributes = value;
        }

        public double TamanhoFonte
        {
            get => FontSize;
            set => FontSize = value;
        }

        public DirecaoSeta DirecaoSeta { get; set; }

        public bool ExibirBarraFiltro { get; set; }

        /// <summary>Shows the selected item, or none when it is not in the list.</summary>
        private void Mostrar()
        {
            mostrando = true;
            SelectedIndex = ListaItens?.IndexOf(ItemSelecionado) ?? -1;
            mostrando = false;
        }
    }
}
