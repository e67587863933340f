/*
 * Handles the root page's focus, zoom, divider and disposal events. When the start screen is
 * visible, Focado builds a prompt from the current fault flags and, on "yes", starts a second
 * prompt that can lead to the settings screen. Otherwise it resizes the map and, if a field shape
 * exists, centres the map on a reference point. Both zoom buttons share one running counter.
 */
using Rg.Plugins.Popup.Extensions;
using Sprayer.Conversor;
using Sprayer.Traducao;
using System;
using System.Text;
using System.Threading.Tasks;
using Verion;
using Xamarin.Forms;

namespace Sprayer.View
{
    public partial class Root :
        Verion.Presentation.View.UseCase.PresenterBase<Sprayer.Core.ViewModel.RootViewModel, Verion.Void, Verion.Void>,
        IDisposable
    {
        /// <summary>
        /// Running zoom total; each click moves it by 2 and the map receives the total, not the
        /// step, so two plus clicks and one minus click pass 2.
        /// </summary>
        private int _cliquesEmZoom = 0;

        public async Task Focado()
        {
            if (TelaInicial.IsVisible)
            {
                if (await DisplayAlert("Aplicativo", ObterTextoFinalCompatibilidade(), ListaTextos.RootAlertaRede_1_Sim, ListaTextos.RootAlertaRede_2_Nao))
                    this.PerguntarConfiguracoes();

                // Reset whatever the answer, and set before the settings prompt finishes, because
                // PerguntarConfiguracoes is not awaited.
                CancelarSessao = false;

                return;
            }
            else
                this.MinhaMapa.ResizeMapa();

            if (ModeloApresentacao.CampoTrabalho?.Forma == null)
                return;

            // A reference point already set is kept; only a null one is filled from the session,
            // and the null-conditional chain can still leave it null, which the next check
            // handles.
            this.MinhaMapa.PontoReferencia ??= ModeloApresentacao.SessaoUsuario?.ModoCalculoValvulaSeletora?.RetornarPontoReferenciaMedio();
            this.MinhaMapa.PontoReferencia?.ManterFora(1.5);

            if (this.MinhaMapa.PontoReferencia == null)
                return;

            this.MinhaMapa.ExibirVeiculo(false);
            this.MinhaMapa.MoverCentroGeometrico(this.MinhaMapa.PontoReferencia);
            this.MinhaMapa.CentralizarVeiculo();
        }

        public void Divisoria_Contrato(object sender, EventArgs e) =>
            ModeloApresentacao.Mensagem = Contrato.MensagemSeMoverParaAIzquerda;

        public void Divisoria_Conselho(object sender, EventArgs e) =>
            ModeloApresentacao.Mensagem = Contrato.MensagemSeMoverParaADireita;

        public void Dispose()
        {
            // Clears both focus callbacks so neither the view model nor the map calls back into a
            // disposed page.
            ViewModel.Focado = null;
            ViewModel.Dispose();
            VoltarParaTelasPadrao.Dispose();
            this.MinhaMapa.Focado = null;
        }

        public string ObterTextoFinalCompatibilidade()
        {
            // Each fault sentence is added only if its flag is set, always in this order; with no
            // flags, only the closing question remains.
            StringBuilder textoFinal = new StringBuilder();
            if (ModeloApresentacao.Falhas.HasFlag(Core.Falhas.CheqeSaida))
                textoFinal.Append(ListaTextos.RootFrase_1_HaAlgumaFalhaDeSaida);
            if (ModeloApresentacao.Falhas.HasFlag(Core.Falhas.CheqeEntrada))
                textoFinal.Append(ListaTextos.RootFrase_2_FalhaDoSensorDeEntrada);
            if (ModeloApresentacao.Falhas.HasFlag(Core.Falhas.CheqeSaidaEEntrada))
                textoFinal.Append(ListaTextos.RootFrase_3_FalhaDeEntradaEmSaida);
            textoFinal.Append(ListaTextos.RootFrase_4_DesejaIniciar);
            return textoFinal.ToString();
        }

        /// <summary>
        /// Declared async void, so callers cannot await it and continue at its first await.
        /// </summary>
        public async void PerguntarConfiguracoes()
        {
            if (!await DisplayAlert(ListaTextos.RootDisplayAlert_1_Arquivo, ListaTextos.RootDisplayAlert_2_NomeRepetido, ListaTextos.RootDisplayAlert_1_Sim, ListaTextos.RootDisplayAlert_2_Nao))
                return;
            this.IrParaConfiguracoes();
        }

        private void ZoomMais_Clicked(object sender, EventArgs e)
        {
            this._cliquesEmZoom += 2;
            this.MinhaMapa.Zoom(this._cliquesEmZoom);
        }

        private void ZoomMenos_Clicked(object sender, EventArgs e)
        {
            this._cliquesEmZoom -= 2;
            this.MinhaMapa.Zoom(this._cliquesEmZoom);
        }
    }
}
