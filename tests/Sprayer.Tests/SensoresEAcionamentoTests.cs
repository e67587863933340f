/*
 * Drives the app from the root page through the Comando menu, tapping labels and commands through
 * the TesteDoApp helpers and checking after each step which page or pop-up is in front (Topo).
 * Each test starts from a fresh app built by the base constructor, so tests share no navigation
 * state. The pressure-sensor paths reopen the sensor pop-up through AbrirSensorDePressao. The
 * actuation test taps a tile through the host platform and reads back both the view-model state
 * and the tile color.
 */
using System.Linq;
using Sprayer.Core.Estados;
using Sprayer.View.Acionamento;
using Sprayer.View.Configuracao;
using Sprayer.View.PopUp;
using Sprayer.View.PopUp.Avisos;
using Verion.Presentation.View.Layout.XamarinForms.Pages.ListaSelecao;
using Xamarin.Forms;
using Xunit;

namespace Sprayer.Tests
{
    /// <summary>Root → Comando: pressure sensor, manual actuation and advanced command settings.</summary>
    public class SensoresEAcionamentoTests : TesteDoApp
    {
        /// <summary>
        /// Tocar looks for the label on whatever is in front, so the menu must be opened before its
        /// Sensor de pressão item can be found.
        /// </summary>
        private void AbrirSensorDePressao()
        {
            Tocar("Comando");
            Tocar("Sensor de pressão");
            Assert.IsType<SensorDePressaoPopUp>(Topo);
        }

        [Fact]
        public void ZerarPedeConfirmacaoEVoltaATelaPrincipal()
        {
            AbrirSensorDePressao();
            Tocar("Zerar");
            Assert.IsType<AvisoZerarSensorPressaoPopUp>(Topo);
            // Não closes the sensor pop-up too, going straight back to the root, so the Confirmar
            // path below must reopen the sensor pop-up first.
            Tocar("Não");
            Assert.Same(Root, Topo);

            AbrirSensorDePressao();
            Tocar("Zerar");
            Tocar("Confirmar");
            Assert.Same(Root, Topo);
        }

        [Fact]
        public void ConfigurarLevaAoMenuDaEletronicaEAoEnderecoDoSensor()
        {
            AbrirSensorDePressao();
            Tocar("Configurar");
            var sensor = Assert.IsType<ConfiguracaoSensorPressao>(Topo);

            // The button is found by its command rather than a label, and it stays Pressionado for
            // as long as its pop-up is open.
            Tocar(sensor.ModeloApresentacao.BtnEnderecoDaEletronica);
            Assert.IsType<EnderecoDaEletronicaSensorDePressaoPopUp>(Topo);
            Assert.Equal(EstadosDoBotao.Pressionado, sensor.ModeloApresentacao.EstadoBtnEnderecoDaEletronica);
            Tocar("Endereço");
            var endereco = Assert.IsType<ConfiguracaoEnderecoSensorDePressao>(Topo);
            var listas = Elementos<ListaSelecaoBorda>(endereco).ToList();
            Assert.Equal(new object[] { 215496, 1 }, listas.Select(lista => lista.SelectedItem));
            // The assertion expects index 2 of the second list to give output address 3.
            listas[1].SelectedIndex = 2;
            Assert.Equal(3, endereco.ModeloApresentacao.EnderecoSaidaSelecionado);

            Tocar("Cancelar");
            Assert.Same(sensor, Topo);
            // Cancelar on the address screen returns to the sensor screen rather than the root,
            // and releases the button back to Normal.
            Assert.Equal(EstadosDoBotao.Normal, sensor.ModeloApresentacao.EstadoBtnEnderecoDaEletronica);

            Tocar(sensor.ModeloApresentacao.BtnEnderecoDaEletronica);
            // Configurar on the electronics pop-up also lands back on the sensor screen; only the
            // sensor screen's own Cancelar reaches the root.
            Tocar("Configurar");
            Assert.Same(sensor, Topo);
            Tocar("Cancelar");
            Assert.Same(Root, Topo);
        }

        [Fact]
        public void CadaAtuadorLigaEDesligaComUmToque()
        {
            Tocar("Comando");
            Tocar("Acionamento manual");
            var acionamento = Assert.IsType<AcionamentoManualDoComando>(Topo);
            // Tocavel climbs from the label "3" to its nearest ancestor with a tap recognizer,
            // which is expected to be the tile Frame; the assertions then tie this tile to
            // Atuadores[2].
            var ladrilho = (Frame)Tocavel(acionamento, "3");
            var verde = ladrilho.BackgroundColor;

            // The first tap presses only this actuator and changes its color, leaving its
            // neighbour Normal; a second tap brings back the original color.
            TocarNaPlataforma(ladrilho);
            Assert.Equal(EstadosDoBotao.Pressionado, acionamento.ModeloApresentacao.Atuadores[2].Estado);
            Assert.NotEqual(verde, ladrilho.BackgroundColor);
            Assert.Equal(EstadosDoBotao.Normal, acionamento.ModeloApresentacao.Atuadores[1].Estado);
            TocarNaPlataforma(ladrilho);
            Assert.Equal(verde, ladrilho.BackgroundColor);

            Tocar("Voltar");
            Assert.Same(Root, Topo);
        }

        private static void TocarNaPlataforma(Xamarin.Forms.View view) => Sprayer.Host.PlataformaHeadless.Tocar(view);

        [Theory]
        [InlineData("Controle", typeof(ConfiguracaoAvancadaDeControle))]
        [InlineData("Válvula", typeof(ConfiguracaoAvancadaDeValvula))]
        [InlineData("Endereço", typeof(ConfiguracaoDeEnderecoDoComando))]
        public void ComandoAvancadoAbreSuasConfiguracoesQueVoltamEConfirmam(string item, System.Type tela)
        {
            Tocar("Comando");
            Tocar("Configuração avançada");
            Assert.IsType<ComandoAvancadoPopUp>(Topo);
            Tocar(item);
            var configuracao = Topo;
            Assert.IsType(tela, configuracao);
            // Every selection list on each of these screens is expected to start at index 0.
            Assert.True(Elementos<ListaSelecaoBorda>(configuracao).All(lista => lista.SelectedIndex == 0));
            // Confirmar keeps the screen open; Cancelar then goes straight back to the root, past
            // the ComandoAvancadoPopUp.
            Tocar("Confirmar");
            Assert.Same(configuracao, Topo);
            Tocar("Cancelar");
            Assert.Same(Root, Topo);
        }
    }
}
