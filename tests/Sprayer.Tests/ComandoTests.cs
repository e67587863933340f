using System.IO;
using System.Linq;
using NetTopologySuite.Features;
using NetTopologySuite.Geometries;
using Sprayer.Core.Estados;
using Sprayer.Host;
using Sprayer.View.Configuracao;
using Sprayer.View.EditarDados;
using Sprayer.View.PopUp.Avisos;
using Sprayer.View.Teste;
using Verion.Presentation.View.Components.XamarinForms;
using Verion.Presentation.View.Layout.XamarinForms.Controls;
using Verion.Presentation.View.Layout.XamarinForms.Pages.ListaSelecao;
using Xamarin.Essentials;
using Xunit;

namespace Sprayer.Tests
{
    /// <summary>Root → Comando: calibration test, flowmeter pulses, theoretical dose, section widths.</summary>
    public class ComandoTests : TesteDoApp
    {
        /// <summary>
        /// Shared start of the calibration tests; the page comes back typed so that its view model
        /// can be read.
        /// </summary>
        private TesteDeCalibracaoDoComandoInformacao AbrirInformacoes()
        {
            Tocar("Comando");
            Tocar("Teste de calibração");
            return Assert.IsType<TesteDeCalibracaoDoComandoInformacao>(Topo);
        }

        [Fact]
        public void InformacoesAbremSeusDestinosPressionadosEVoltam()
        {
            var informacoes = AbrirInformacoes();
            var vm = informacoes.ModeloApresentacao;
            Tocar("Pulsos do fluxômetro");
            Assert.IsType<PulsosFluxometroDoComando>(Topo);
            // The button that opened a destination stays pressed while that destination is in
            // front, and goes back to normal once the destination is cancelled.
            Assert.Equal(EstadosDoBotao.Pressionado, vm.EstadoBtnPulsosDoFluxometro);
            Tocar("Cancelar");
            Assert.Equal(EstadosDoBotao.Normal, vm.EstadoBtnPulsosDoFluxometro);

            Tocar("Largura das seções");
            Assert.IsType<LarguraDasSecoes>(Topo);
            Tocar("Cancelar");
            Tocar("Dose teórica");
            Assert.IsType<DoseTeorica>(Topo);
            Tocar("Cancelar");
            Tocar("Velocidade de simulação");
            Assert.IsType<ConfigurarVelocidadeSimulacaoStart>(Topo);
            Tocar("Cancelar");
            Assert.Same(informacoes, Topo);

            Tocar("Voltar");
            Assert.Same(Root, Topo);
        }

        [Fact]
        public void OTesteDeCalibracaoSegueSeusEstadosAteCalcularOsPulsos()
        {
            var informacoes = AbrirInformacoes();
            Tocar("Confirmar informações");
            var teste = Assert.IsType<TesteDeCalibracaoDoComando>(Topo);
            var vm = teste.ModeloApresentacao;

            Tocar("Ligar pulverização");
            Assert.IsType<AvisoTesteDeCalibracaoComandoPopUp>(Topo);
            Tocar("Não");
            Assert.Equal(EstadosDoTesteDeCalibracao.Parado, vm.Estado);
            Assert.False(informacoes.ModeloApresentacao.UILivre);
            Assert.Contains("Pronto para ligar a pulverização", Textos(teste));

            Tocar("Ligar pulverização");
            Tocar("Ligar");
            Assert.Equal(EstadosDoTesteDeCalibracao.Estabilizando, vm.Estado);
            Assert.Contains("Aguarde a dose estabilizar", Textos(teste));
            // Turning spraying off while the dose is still stabilizing ends the test in the error
            // state instead of letting collection start.
            Tocar("Desligar pulverização");
            Assert.Equal(EstadosDoTesteDeCalibracao.Erro, vm.Estado);
            Assert.Contains("Dose não estabilizada", Textos(teste));

            Tocar("Ligar pulverização");
            Tocar("Ligar");
            // Collection is released over time, not on the tap, so the test waits for it; even
            // then calculating stays disabled.
            Esperar(() => vm.Estado == EstadosDoTesteDeCalibracao.ColetaLiberada);
            Assert.False(vm.BtnCalcularPulsosHabilitado);
            Tocar("Desligar pulverização");
            Assert.Equal(EstadosDoTesteDeCalibracao.CalcularPulsos, vm.Estado);
            Assert.Contains("Pronto para calcular os pulsos", Textos(teste));

            Tocar("Calcular pulsos");
            var calcular = Assert.IsType<CalcularPulsosFluxometroComando>(Topo);
            // Confirming with no collected volume entered brings up the not-informed warning, and
            // its Voltar returns to the same calculation page.
            Tocar("Confirmar");
            Assert.IsType<AvisoVolumeColetadoNaoInformadoPopUp>(Topo);
            Tocar("Voltar");
            Assert.Same(calcular, Topo);

            // The volume is set on the view model directly, and the assertion checks only that
            // some text of the new-value pop-up ends in 349.
            calcular.ModeloApresentacao.VolumeColetadoPorBico = 967;
            Tocar("Confirmar");
            var novoValor = Assert.IsType<AvisoNovoValorDePulsosDoFluxometroPopUp>(Topo);
            Assert.Contains(Textos(novoValor), texto => texto.EndsWith("349"));
            Tocar("Confirmar");
            Assert.Same(calcular, Topo);
        }

        [Fact]
        public void OCampoDeCalcularPulsosEEditadoNaPaginaDeEdicao()
        {
            AbrirInformacoes();
            Tocar("Confirmar informações");
            var vm = ((TesteDeCalibracaoDoComando)Topo).ModeloApresentacao;
            Tocar("Ligar pulverização");
            Tocar("Ligar");
            Esperar(() => vm.Estado == EstadosDoTesteDeCalibracao.ColetaLiberada);
            Tocar("Desligar pulverização");
            Tocar("Calcular pulsos");
            var calcular = (CalcularPulsosFluxometroComando)Topo;
            // The page has one list and one numeric field, so Single finds them; the list's first
            // item is selected before the field is edited.
            Elementos<ListaSelecaoBorda>(calcular).Single().SelectedIndex = 0;
            var campo = Elementos<ProportionalNumericEntry>(calcular).Single();

            // Tapping the numeric field opens a separate edit page titled with the field's label,
            // with its own entry already focused; what is typed there reaches the field only on
            // Confirmar.
            PlataformaHeadless.Tocar(campo);
            var editor = Assert.IsType<EntryEditarDados>(Topo);
            Assert.Equal("Volume coletado por bico (mL)", editor.Titulo);
            var entrada = Elementos<ProportionalNumericEntry>(editor).Single();
            Assert.True(entrada.IsFocused);
            entrada.Text = "1000";
            Tocar("Confirmar");
            Assert.Same(calcular, Topo);
            Assert.Equal("1000", campo.Text);

            // Cancelling the edit page discards the typed 5, so both the field's text and the view
            // model's volume stay at 1000.
            PlataformaHeadless.Tocar(campo);
            Elementos<ProportionalNumericEntry>(Topo).Single().Text = "5";
            Tocar("Cancelar");
            Assert.Same(calcular, Topo);
            Assert.Equal("1000", campo.Text);
            Assert.Equal(1000, calcular.ModeloApresentacao.VolumeColetadoPorBico);

            Tocar("Confirmar");
            Assert.Contains(Textos(Topo), texto => texto.EndsWith("169"));
        }

        [Fact]
        public void PulsosDoFluxometroAbreDoMenuEVolta()
        {
            Tocar("Comando");
            Tocar("Pulsos do fluxômetro");
            Assert.IsType<PulsosFluxometroDoComando>(Topo);
            Tocar("Cancelar");
            Assert.Same(Root, Topo);
        }

        [Fact]
        public void DoseTeoricaTrocaOsPaineisImportaUmMapaEConfirma()
        {
            AbrirInformacoes();
            Tocar("Dose teórica");
            var dose = Assert.IsType<DoseTeorica>(Topo);
            var mapa = Elementos<ShapefileMapUI>(dose).Single();

            Assert.True(dose.ModeloApresentacao.TelaTaxaFixaVisivel);
            TocarNaImagem("Sprayer.Imagens.icone_dose_teorica.png");
            Assert.False(dose.ModeloApresentacao.TelaTaxaFixaVisivel);
            Assert.True(dose.ModeloApresentacao.TelaTaxaVariadaVisivel);

            // WriteAllFeatures also writes the .dbf under the same name beside the .shp; the two
            // triangles carry dose values 250 and 300.
            var pasta = Directory.CreateTempSubdirectory().FullName;
            var shp = Path.Combine(pasta, "talhao.shp");
            NetTopologySuite.IO.Esri.Shapefile.WriteAllFeatures(new[]
            {
                new Feature(new Polygon(new LinearRing(new[] { new Coordinate(0, 0), new Coordinate(0, 10), new Coordinate(10, 10), new Coordinate(0, 0) })), new AttributesTable { { "dose", 250 } }),
                new Feature(new Polygon(new LinearRing(new[] { new Coordinate(10, 10), new Coordinate(10, 20), new Coordinate(20, 20), new Coordinate(10, 10) })), new AttributesTable { { "dose", 300 } })
            }, shp);

            // Only the .shp is queued, so any further pick during this import gets null from the
            // stub, as a cancelled pick would, and the map stays empty.
            FilePicker.EscolherNaProximaVez(shp);
            Tocar("Importar arquivo");
            Assert.Empty(mapa.Formas);

            FilePicker.EscolherNaProximaVez(shp);
            FilePicker.EscolherNaProximaVez(Path.ChangeExtension(shp, ".dbf"));
            Tocar("Importar arquivo");
            Assert.Equal(2, mapa.Formas.Count);
            // The triangles' bounding boxes span 0 to 10 and 10 to 20 on both axes; together they
            // span 0 to 20, whose middle is the expected center (10, 10).
            Assert.Equal(new Coordinate(10, 10), mapa.Centro);
            TocarNaImagem("Sprayer.Imagens.zoomIn.png");
            TocarNaImagem("Sprayer.Imagens.zoomIn.png");
            TocarNaImagem("Sprayer.Imagens.zoomOut.png");
            Assert.Equal(1, mapa.Zoom);

            Tocar("Largura das seções");
            Assert.IsType<LarguraDasSecoes>(Topo);
            Tocar("Cancelar");

            // With the controller type cast from 99, Confirmar leaves the dose page on top with
            // its UI free again.
            Root.ModeloApresentacao.SprayerViewModel.TipoControlador = (EnumTipoControlador)99;
            Tocar("Confirmar");
            Assert.True(dose.ModeloApresentacao.UILivre);
            Assert.Same(dose, Topo);

            Root.ModeloApresentacao.SprayerViewModel.TipoControlador = EnumTipoControlador.Simulacao;
            Tocar("Confirmar");
            Assert.NotNull(Root.ModeloApresentacao.Bus.Maquina.ConfiguracaoDe(Root.ModeloApresentacao.SessaoUsuario.IdentidadeDispositivo));
            Assert.EndsWith("Configurações alteradas com sucesso!", PlataformaHeadless.Alertas.Last());
        }
    }
}
