/*
 * Starts from the app's main screen and checks its live bindings, the map controls and the
 * simulation toggle. It then checks each menu that opens from that screen: where the pop-up sits,
 * how it closes, and how an item stays pressed while its destination is open. It ends with a tank
 * fill that finishes after a wait.
 */
using System.Linq;
using Rg.Plugins.Popup.Services;
using Sprayer.Core.Estados;
using Sprayer.View.Configuracao;
using Sprayer.View.Informacao;
using Sprayer.View.PopUp;
using Verion.Presentation.View.Components;
using Verion.Presentation.View.Components.XamarinForms;
using Xamarin.Forms;
using Xunit;

namespace Sprayer.Tests
{
    /// <summary>The start, the main screen and the menus that open from it.</summary>
    public class RootTests : TesteDoApp
    {
        [Fact]
        public void OAppAbreNaTelaPrincipalComAsBindingsVivas()
        {
            Assert.IsType<Sprayer.View.Root>(Navegacao.CurrentPage);
            Root.ModeloApresentacao.SprayerViewModel.Velocidade = 8.5;
            // The value 8.5 shows as 8,50: the binding formats with a comma decimal separator and
            // two decimals.
            Assert.Contains("Velocidade 8,50", Textos(Root));
        }

        [Fact]
        public void ZoomTravaESimulacaoMudamOMapaEOBotao()
        {
            var mapa = Elementos<ShapeFromResourceUI>(Root).Single();
            Tocar("Zoom +");
            Tocar("Zoom +");
            Tocar("Zoom −");
            Assert.Equal(5, mapa.Zoom);

            Assert.Equal(ModoVisualizacaoMapa.SeguirVeiculo, mapa.ViewMode);
            Tocar("Travar");
            // The map starts by following the vehicle, and Travar switches it to free movement.
            Assert.Equal(ModoVisualizacaoMapa.Livre, mapa.ViewMode);

            // The button's text is the simulation state: tapping Desligado turns simulation on,
            // and the text becomes Ligado.
            Tocar("Desligado");
            Assert.True(Root.ModeloApresentacao.SprayerViewModel.Simulando);
            Assert.Contains("Ligado", Textos(Root));
        }

        [Theory]
        [InlineData("Sistema", typeof(SistemaPopUp))]
        [InlineData("GPS", typeof(GpsPopUp))]
        [InlineData("Comando", typeof(ComandoPopUp))]
        [InlineData("Controle de seção", typeof(ControleDeSecaoPopUp))]
        [InlineData("Configuração do tanque", typeof(ConfiguracaoTanquePopUp))]
        [InlineData("Volume 32,73", typeof(OperacaoTanquePopUp))]
        [InlineData("Rover", typeof(RoverPopUp))]
        [InlineData("RTK", typeof(RTKPopUp))]
        [InlineData("Piloto", typeof(PilotoPopUp))]
        public void CadaMenuAbreAoLadoDoSeuBotaoEFechaComVoltarOuToqueFora(string botao, System.Type menu)
        {
            Tocar(botao);
            var popUp = (PopUpPosicionavel)Topo;
            Assert.IsType(menu, popUp);
            var conteudo = popUp.Content;
            // A non-zero translation sum shows that the pop-up was placed beside its button rather
            // than left where it was built.
            Assert.NotEqual(0, conteudo.TranslationX + conteudo.TranslationY);

            popUp.SendBackButtonPressed();
            Assert.Same(Root, Topo);

            Tocar(botao);
            // The second opening is closed through the popUp reference from the first, so the same
            // pop-up instance is expected to come back.
            popUp.SendBackgroundClick();
            Assert.Same(Root, Topo);
            // Neither way of closing may push a page: the navigation stack still holds only the
            // main screen.
            Assert.Single(Navegacao.Navigation.NavigationStack);
        }

        [Fact]
        public void UmItemDoMenuFicaPressionadoEnquantoOSeuDestinoEstaAberto()
        {
            Tocar("Comando");
            var comando = (ComandoPopUp)Topo;
            Tocar("Sensor de pressão");
            Assert.IsType<SensorDePressaoPopUp>(Topo);
            Assert.Equal(EstadosDoBotao.Pressionado, comando.ModeloApresentacao.EstadoSensorDePressao);

            Topo.SendBackButtonPressed();
            // Back on the sensor pop-up closes the Comando menu as well, releases its item and
            // frees the menu's UI.
            Assert.Same(Root, Topo);
            Assert.Equal(EstadosDoBotao.Normal, comando.ModeloApresentacao.EstadoSensorDePressao);
            Assert.True(comando.ModeloApresentacao.UILivre);

            // Voltar on a menu that is already closed still leaves the main screen on top.
            comando.ModeloApresentacao.BtnVoltar.Execute(null);
            Assert.Same(Root, Topo);
        }

        [Fact]
        public void ItemDeUmMenuSemDestinoSoFechaOMenu()
        {
            Tocar("Rover");
            Tocar("Item 1");
            Assert.Same(Root, Topo);
            Assert.Empty(PopupNavigation.Instance.PopupStack);
        }

        [Fact]
        public void GpsAbreAInformacaoDoGpsEVoltarRetorna()
        {
            Tocar("GPS");
            Tocar("Informação");
            Assert.IsType<InformacaoDoGps>(Topo);
            Tocar("Voltar");
            Assert.Same(Root, Topo);
        }

        [Fact]
        public void ConfiguracaoDoTanqueAbreConfigurarTanqueECancelarRetorna()
        {
            Tocar("Configuração do tanque");
            Tocar("Configurar");
            Assert.IsType<ConfigurarTanque>(Topo);
            Tocar("Cancelar");
            Assert.Same(Root, Topo);
        }

        [Fact]
        public void EncherTanqueCompletaABarraComOsBotoesPresos()
        {
            Tocar("Volume 32,73");
            Tocar("Encher");
            var encher = Assert.IsType<EncherTanque>(Topo);
            Tocar("Completar");
            // While Completar runs, the processing flag and UILivre are both false; only after the
            // wait do they turn true, and the bar then reads 100%.
            Assert.False(encher.ModeloApresentacao.IsTaskEncherTanqueNaoProcessando);
            Assert.False(encher.ModeloApresentacao.UILivre);
            Esperar(() => encher.ModeloApresentacao.UILivre);
            Assert.True(encher.ModeloApresentacao.IsTaskEncherTanqueNaoProcessando);
            Assert.Contains("100%", Textos(encher));
        }
    }
}
