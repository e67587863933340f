/*
 * Builds the list-item templates for actuator and sensor entries: each item is a framed label
 * showing the bound item, whose frame background is bound to a state path and passed through a
 * converter looked up by key.
 */
using Sprayer.Core.DataTransfer.Information;
using Sprayer.Core.ViewModel.Informacao;
using Sprayer.Generic;
using System;
using System.Collections.Generic;
using Verion.Mathematics.Model;
using Verion.Presentation.View;
using Verion.Presentation.View.Layout.XamarinForms.Controls;
using Verion.Presentation.View.Layout.XamarinForms.Controls.DataGrid;
using Verion.Presentation.View.Layout.XamarinForms.Controls.DataGrid.Model;
using Verion.Presentation.View.UseCase;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Verion;
using Sprayer.Traducao;
using Sprayer.Core.DataTransfer;

namespace Sprayer.View.Informacao
{
    public partial class EnderecoDaEletronica : ContentPage, PresenterBase<EnderecoDaEletronicaViewModel, Verion.Void, Verion.Void>
    {
        string PresenterHandle.Title => base.Title;

        /// <summary>
        /// Each read builds a new template, and the two templates differ only in the state path
        /// their frames bind to.
        /// </summary>
        private DataTemplate ModeloItemAtuador => new DataTemplate(() => CriarItemComponente("ModeloApresentacao.EstadoBotaoAtuadores"));

        private DataTemplate ModeloItemSensor => new DataTemplate(() => CriarItemComponente("ModeloApresentacao.EstadoBotaoSensor"));

        private Frame CriarItemComponente(string caminhoEstado)
        {
            var rotulo = new ProportionalLabel();
            var quadro = new Frame();

            // The explicit source makes the color follow state on that source rather than the
            // item's binding context.
            quadro.SetBinding(VisualElement.BackgroundColorProperty,
                new Binding(caminhoEstado, converter: BuscarConversor("ConverterNodo"), source: TelaEnderecoDaEletronica));
            quadro.HorizontalOptions = LayoutOptions.FillAndExpand;
            quadro.StyleClass = new List<string> { "FrameVerdeComponenteEletronica" };

            rotulo.StyleClass = new List<string> { "LabelFonteCaixaConfiguracao" };
            // "." binds to the item itself, so the label shows the item's text.
            rotulo.SetBinding(Label.TextProperty, ".");

            quadro.Content = rotulo;
            return quadro;
        }

        private IValueConverter BuscarConversor(string chave)
        {
            object recurso;
            // Page resources are checked first, and a match there that isn't an IValueConverter
            // returns null without trying application resources.
            if (Resources != null && Resources.TryGetValue(chave, out recurso))
                return recurso as IValueConverter;
            if (Application.Current != null && Application.Current.Resources != null
                && Application.Current.Resources.TryGetValue(chave, out recurso))
                return recurso as IValueConverter;
            // With null, the binding still applies but without conversion.
            return null;
        }
    }
}
