using System;
using System.Linq;
using Xamarin.Forms;

namespace Sprayer.Host
{
    /// <summary>Starts the app on the headless platform and prints what its main page shows.</summary>
    public static class Program
    {
        public static void Main()
        {
            var app = PlataformaHeadless.IniciarApp();
            var navegacao = (NavigationPage)app.MainPage;
            Console.WriteLine(navegacao.GetType().Name + " > " + navegacao.CurrentPage.GetType().FullName);
            foreach (var texto in Textos(navegacao.CurrentPage))
            {
                Console.WriteLine("  " + texto);
            }
        }

        /// <summary>The texts of the page's labels, in the order they are laid out.</summary>
        public static string[] Textos(Element raiz)
            => Descendentes(raiz).OfType<Label>().Select(rotulo => rotulo.FormattedText?.ToString() ?? rotulo.Text).Where(texto => !string.IsNullOrEmpty(texto)).ToArray();

        public static System.Collections.Generic.IEnumerable<Element> Descendentes(Element raiz)
            => new[] { raiz }.Concat(raiz.LogicalChildren.SelectMany(Descendentes));
    }
}
