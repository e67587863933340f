/*
 * Builds, in code, the visual for one actuator item: a shadowed frame showing the item's actuator
 * number. The frame's background color is converted from the item's Estado, while its enabled
 * state and tap command come from the page's presentation model. The root field must point to the
 * page before LoadDataTemplate runs, since those page bindings use it as their source.
 */
using System.Collections.Generic;
using global::Xamarin.Forms;
using global::Verion.Presentation.View.Layout.XamarinForms.Controls;

namespace Sprayer.View.Acionamento {
    public partial class AcionamentoManualDoComando : global::Xamarin.Forms.ContentPage, global::Verion.Presentation.View.UseCase.PresenterBase<global::Sprayer.Core.ViewModel.Acionamento.AcionamentoManualDoComandoViewModel, global::Verion.Void, global::Verion.Void>, global::Verion.Presentation.View.PresenterHandle {

        private sealed class TemplateAtuador {
            internal AcionamentoManualDoComando root;

            internal object LoadDataTemplate() {
                object conversor;
                // Page resources are checked first, then application resources; if neither has the
                // key, conversor stays null and the binding applies no conversion.
                if (!root.Resources.TryGetValue("converterBgAtuador", out conversor) && Application.Current != null) {
                    Application.Current.Resources.TryGetValue("converterBgAtuador", out conversor);
                }

                var frame = new global::Xamarin.Forms.Frame();
                frame.SetBinding(VisualElement.BackgroundColorProperty, new Binding("Estado", converter: (IValueConverter)conversor));
                frame.CornerRadius = 0f;
                frame.HasShadow = true;
                frame.HorizontalOptions = LayoutOptions.FillAndExpand;
                // The frame's binding context is the item, so page-level properties need the page
                // as an explicit source.
                frame.SetBinding(VisualElement.IsEnabledProperty, new Binding("ModeloApresentacao.UILivre", source: root));
                frame.StyleClass = new List<string> { "FrameVerdeComponenteEletronica" };

                var toque = new TapGestureRecognizer();
                toque.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("ModeloApresentacao.BtnOperacaoAtuadores", source: root));
                // "." makes the tapped item itself the command parameter.
                toque.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
                frame.GestureRecognizers.Add(toque);

                var rotulo = new ProportionalLabel();
                rotulo.StyleClass = new List<string> { "LabelFonteCaixaConfiguracao" };
                rotulo.SetBinding(Label.TextProperty, new Binding("NumeroAtuador"));
                frame.Content = rotulo;

                return frame;
            }
        }

        /// <summary>
        /// Exposes the page's own Title through the handle interface.
        /// </summary>
        string global::Verion.Presentation.View.PresenterHandle.Title => base.Title;
    }
}
