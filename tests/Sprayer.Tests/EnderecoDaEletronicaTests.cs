/*
 * Checks the section control menu and the electronics address page. It covers the list's texts
 * and, for each named frame on that page, the pop-up menu the frame opens beside itself and the
 * screen each menu item leads to. Every path has to end back on the page it started from.
 */
using System.Linq;
using Sprayer.View.Configuracao;
using Sprayer.View.Informacao;
using Sprayer.View.PopUp;
using Xamarin.Forms;
using Xunit;

namespace Sprayer.Tests
{
    /// <summary>Root → Controle de seção, the electronics' addresses and their four menus.</summary>
    public class EnderecoDaEletronicaTests : TesteDoApp
    {
        /// <summary>
        /// Shared by the list and frame tests; the page comes back typed so that its named frames
        /// can be found.
        /// </summary>
        private EnderecoDaEletronica AbrirEnderecos()
        {
            Tocar("Controle de seção");
            Tocar("Endereço");
            return Assert.IsType<EnderecoDaEletronica>(Topo);
        }

        [Fact]
        public void ControleDeSecaoAbreAInerciaDasSecoes()
        {
            Tocar("Controle de seção");
            Tocar("Inércia no corte de seção");
            Assert.IsType<InerciaDoCorteDasSecoes>(Topo);
            // Confirmar and then Cancelar on the inertia screen together lead back to the main
            // screen, with the Controle de seção menu no longer in front.
            Tocar("Confirmar");
            Tocar("Cancelar");
            Assert.Same(Root, Topo);
        }

        [Fact]
        public void AListaMostraOsEnderecosDaEletronica()
        {
            var enderecos = AbrirEnderecos();
            var textos = Textos(enderecos);
            Assert.Contains("Mapa Cabo", textos);
            Assert.Contains("Sensor de pressão", textos);
            Assert.Contains("215497", textos);
            Tocar("Voltar");
            Assert.Same(Root, Topo);
        }

        [Theory]
        [InlineData("FrameAtuadores", typeof(EnderecoDaEletronicaAtuadorDaSecaoPopUp), "Endereço", typeof(ConfiguracaoDeEnderecoAtuador))]
        [InlineData("FrameAtuadores", typeof(EnderecoDaEletronicaAtuadorDaSecaoPopUp), "Inércia no corte de seção", typeof(InerciaDoCorteDeSecaoAtuador))]
        [InlineData("FrameComando", typeof(EnderecoDaEletronicaComandoPopUp), "Controle", typeof(ConfiguracaoAvancadaDeControle))]
        [InlineData("FrameComando", typeof(EnderecoDaEletronicaComandoPopUp), "Pulsos do fluxômetro", typeof(PulsosFluxometroDoComando))]
        [InlineData("FrameComando", typeof(EnderecoDaEletronicaComandoPopUp), "Endereço", typeof(ConfiguracaoDeEnderecoDoComando))]
        [InlineData("FrameSecoes", typeof(EnderecoDaEletronicaCorteDasSecoesPopUp), "Inércia no corte de seção", typeof(InerciaDoCorteDasSecoes))]
        [InlineData("FrameSensores", typeof(EnderecoDaEletronicaSensorDePressaoPopUp), "Endereço", typeof(ConfiguracaoEnderecoSensorDePressao))]
        public void CadaQuadroAbreSeuMenuAoLadoDeleEOMenuSeuDestino(string quadro, System.Type menu, string item, System.Type tela)
        {
            var enderecos = AbrirEnderecos();
            // The frame is found by its x:Name from the data row and tapped through the headless
            // platform.
            Sprayer.Host.PlataformaHeadless.Tocar(enderecos.FindByName<Frame>(quadro));
            var popUp = (PopUpPosicionavel)Topo;
            Assert.IsType(menu, popUp);
            // A non-zero sum of the translations shows that the menu was moved from where it was
            // built to sit beside the frame.
            Assert.NotEqual(0, popUp.Content.TranslationX + popUp.Content.TranslationY);

            Tocar(item);
            Assert.IsType(tela, Topo);
            // Whatever the destination does on Confirmar, the Cancelar after it has to leave the
            // addresses page on top.
            Tocar("Confirmar");
            Tocar("Cancelar");
            Assert.Same(enderecos, Topo);
        }
    }
}
