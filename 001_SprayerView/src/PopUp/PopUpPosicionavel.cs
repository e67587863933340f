using System;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

namespace Sprayer.View.PopUp
{
    /// <summary>
    /// A pop-up shown beside the element that opens it: AtualizarPosicao keeps that element, and
    /// each time the pop-up is laid out its content is placed next to it.
    /// </summary>
    public class PopUpPosicionavel : PopupPage
    {
        private VisualElement referencia;

        public void AtualizarPosicao(VisualElement referencia)
        {
            this.referencia = referencia;
            PosicionamentoPopUp.Posicionar(this, referencia);
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            PosicionamentoPopUp.Posicionar(this, referencia);
        }
    }

    public static class PosicionamentoPopUp
    {
        /// <summary>
        /// Places the pop-up's content at the height of the reference, on its right when it fits
        /// there and else on its left, inside the screen.
        /// </summary>
        public static void Posicionar(PopupPage popUp, VisualElement referencia)
        {
            if (popUp.Content == null || referencia == null || referencia.Width <= 0 || popUp.Width <= 0) return;

            double x = 0, y = 0;
            for (var elemento = referencia; elemento != null; elemento = elemento.Parent as VisualElement)
            {
                x += elemento.X + elemento.TranslationX;
                y += elemento.Y + elemento.TranslationY;
            }

            var conteudo = popUp.Content;
            var esquerda = x + referencia.Width + conteudo.Width <= popUp.Width ? x + referencia.Width : x - conteudo.Width;
            var topo = Math.Min(y, popUp.Height - conteudo.Height);
            conteudo.TranslationX = Math.Max(0, esquerda) - conteudo.X;
            conteudo.TranslationY = Math.Max(0, topo) - conteudo.Y;
        }
    }
}
