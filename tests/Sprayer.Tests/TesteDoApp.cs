using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Rg.Plugins.Popup.Services;
using Sprayer.Host;
using Sprayer.View;
using Verion.Presentation.View.Layout.XamarinForms.Controls;
using Xamarin.Forms;
using Xunit;

namespace Sprayer.Tests
{
    /// <summary>The app as the host starts it, and a user's taps on what it shows.</summary>
    public abstract class TesteDoApp
    {
        protected TesteDoApp()
        {
            App = PlataformaHeadless.IniciarApp();
        }

        protected App App { get; }

        protected NavigationPage Navegacao => (NavigationPage)App.MainPage;

        protected Root Root => (Root)Navegacao.RootPage;

        /// <summary>The pop-up in front, else the page in front.</summary>
        protected Page Topo => PopupNavigation.Instance.PopupStack.LastOrDefault() ?? Navegacao.CurrentPage;

        protected static IEnumerable<T> Elementos<T>(Element raiz) => Program.Descendentes(raiz).OfType<T>();

        protected static string[] Textos(Element raiz) => Program.Textos(raiz);

        /// <summary>Taps the element that shows the text, on the page in front.</summary>
        protected void Tocar(string texto) => PlataformaHeadless.Tocar(Tocavel(Topo, texto));

        /// <summary>Taps the element of the page in front whose tap runs the command.</summary>
        protected void Tocar(System.Windows.Input.ICommand comando)
            => PlataformaHeadless.Tocar(Elementos<Xamarin.Forms.View>(Topo)
                .First(view => view.GestureRecognizers.OfType<TapGestureRecognizer>().Any(toque => toque.Command == comando)));

        /// <summary>Taps the element of the page in front that shows the embedded image.</summary>
        protected void TocarNaImagem(string recurso)
            => PlataformaHeadless.Tocar(Tocavel(Elementos<ImageVerion>(Topo).First(imagem => imagem.Source == recurso)));

        protected static Xamarin.Forms.View Tocavel(Element raiz, string texto)
            => Tocavel(Elementos<Label>(raiz).First(rotulo => rotulo.Text == texto));

        private static Xamarin.Forms.View Tocavel(Element elemento)
        {
            while (!(elemento is Xamarin.Forms.View view && view.GestureRecognizers.OfType<TapGestureRecognizer>().Any()))
            {
                elemento = elemento.Parent;
            }

            return (Xamarin.Forms.View)elemento;
        }

        /// <summary>Waits for work that goes on after a tap (a timer, a progress bar).</summary>
        protected static void Esperar(Func<bool> condicao)
        {
            for (var espera = 0; espera < 200 && !condicao(); espera++)
            {
                Thread.Sleep(50);
            }

            Assert.True(condicao());
        }
    }
}
