/*
 * Runs screens that no menu opens by handing them to the root's NavigationController.RunAsync,
 * which returns a task that stays pending while the screen is open, then taps through them as a
 * user would. The section-settings tests check each sub-screen's way back, that the
 * central-section offset screen opens only once its box is ticked, and what Confirmar sends. The
 * EntryEditarDados test seeds the editor through RunAsync and awaits the value the editor gives
 * back.
 */
using System.Linq;
using System.Threading.Tasks;
using Sprayer.Core.Estados;
using Sprayer.Core.ViewModel.EditarDados;
using Sprayer.View.Configuracao;
using Sprayer.View.EditarDados;
using Verion.Presentation.View.Layout.XamarinForms.Controls;
using Xamarin.Forms;
using Xunit;

namespace Sprayer.Tests
{
    /// <summary>Screens that no menu opens, run through NavigationController as a caller would.</summary>
    public class TelasSemMenuTests : TesteDoApp
    {
        private Verion.Presentation.View.NavigationController Navegador => Root.ModeloApresentacao.NavigationController;

        [Fact]
        public void ConfigurarSecoesAbreSuasQuatroTelasEConfirma()
        {
            // The run is not awaited: the screen is tapped while the task is pending, and it
            // completes only on the sections screen's Confirmar.
            var execucao = Navegador.RunAsync(App.ConfigurarSecoes);
            var vm = App.ConfigurarSecoes.ModeloApresentacao;
            Assert.Same(App.ConfigurarSecoes, Topo);

            Tocar(vm.BtnLarguraDasSecoes);
            Assert.IsType<LarguraDasSecoes>(Topo);
            Tocar("Cancelar");
            Tocar(vm.BtnDistanciaEntreOGpsEAAplicacao);
            Assert.IsType<DistanciaEntreGpsEaAplicacao>(Topo);
            // Confirmar keeps the distance screen open, so its Cancelar is still needed to get
            // back to the sections screen.
            Tocar("Confirmar");
            Tocar("Cancelar");
            Tocar(vm.BtnInerciaDoCorteDeSecao);
            Assert.IsType<InerciaDoCorteDasSecoes>(Topo);
            Tocar("Cancelar");

            Tocar(vm.BtnDeslocamentoDaSecaoCentral);
            // With the offset box unticked, the command opens nothing; ticking it below lets the
            // same tap open the central-section screen.
            Assert.Same(App.ConfigurarSecoes, Topo);
            vm.CheckBoxDeslocamentoSecaoCentral = true;
            Tocar(vm.BtnDeslocamentoDaSecaoCentral);
            Assert.IsType<DistanciaEntreGpsEaSecaoCentral>(Topo);
            Tocar("Cancelar");
            // Closing sub-screens does not finish the run; only the sections screen's own
            // Confirmar does, and it sends the configuration.
            Assert.False(execucao.IsCompleted);

            Tocar("Confirmar");
            var enviada = Root.ModeloApresentacao.Bus.Maquina.ConfiguracaoDe(Root.ModeloApresentacao.SessaoUsuario.IdentidadeDispositivo);
            Assert.True(enviada.SecoesDeslocamentoDaSecaoCentral);
            Assert.Same(Root, Topo);
            Assert.True(execucao.IsCompleted);
        }

        [Fact]
        public void ParaFrenteEParaTrasSaoUmaEscolhaQueAsImagensSeguem()
        {
            var execucao = Navegador.RunAsync(App.ConfigurarSecoes);
            App.ConfigurarSecoes.ModeloApresentacao.CheckBoxDeslocamentoSecaoCentral = true;
            Tocar(App.ConfigurarSecoes.ModeloApresentacao.BtnDeslocamentoDaSecaoCentral);
            var central = Assert.IsType<DistanciaEntreGpsEaSecaoCentral>(Topo);
            var vm = central.ModeloApresentacao;
            // Images are matched by embedded resource name. The forward image is shown first; Para
            // trás and Para frente act as one choice, so pressing one releases the other and swaps
            // the image.
            Assert.Contains(Elementos<ImageVerion>(central), imagem => imagem.Source == "Sprayer.Imagens.icone_secao_central_paraFrente.png");
            Assert.Contains(Elementos<Entry>(central), entrada => entrada.Placeholder == "Distância (m)");

            Tocar("Para trás");
            Assert.Equal(EstadosDoBotao.Pressionado, vm.EstadoBtnDistanciaGpsSecaoCentralParaTras);
            Assert.Equal(EstadosDoBotao.Normal, vm.EstadoBtnDistanciaGpsSecaoCentralParaFrente);
            Assert.Contains(Elementos<ImageVerion>(central), imagem => imagem.Source == "Sprayer.Imagens.icone_secao_central_paraTras.png");
            Tocar("Para frente");
            Assert.Equal(EstadosDoBotao.Normal, vm.EstadoBtnDistanciaGpsSecaoCentralParaTras);
            Assert.Equal(EstadosDoBotao.Pressionado, vm.EstadoBtnDistanciaGpsSecaoCentralParaFrente);
        }

        [Fact]
        public void SensorEVelocidadeDeTrabalhoVoltamAQuemOsChamou()
        {
            var sensor = Navegador.RunAsync(App.ConfigurarSensorDeTrabalho);
            // Single expects exactly one grid with three columns and a middle column of width
            // 0.456, and throws if there are none or several.
            Assert.Equal(3, Elementos<Grid>(App.ConfigurarSensorDeTrabalho).Single(grade => grade.ColumnDefinitions.Count == 3 && grade.ColumnDefinitions[1].Width.Value == 0.456).ColumnDefinitions.Count);
            // The OK image keeps the sensor screen open; only the back image closes it, and its
            // run task is expected to be complete right after that tap.
            TocarNaImagem("Sprayer.Imagens.icone_ok.png");
            Assert.Same(App.ConfigurarSensorDeTrabalho, Topo);
            TocarNaImagem("Sprayer.Imagens.icone_voltar.png");
            Assert.True(sensor.IsCompleted);

            var velocidade = Navegador.RunAsync(App.ConfigurarVelocidadeDeTrabalho);
            TocarNaImagem("Sprayer.Imagens.icone_voltar.png");
            Assert.True(velocidade.IsCompleted);
            Assert.Same(Root, Topo);
        }

        [Fact]
        public async Task EntryEditarDadosDevolveOTextoOuONumeroNoConfirmarENadaNoCancelar()
        {
            var texto = EntryEditarDados.Factory(Navegador, "Nome", EnumNumOuTexto.Texto);
            // The object passed to RunAsync fills the entry, and awaiting the run gives back the
            // edited text after Confirmar.
            var execucao = Navegador.RunAsync(texto, (object)"Talhão");
            var entrada = Elementos<ProportionalEntry>(texto).Single();
            Assert.Equal("Talhão", entrada.Text);
            entrada.Text = "Talhão 2";
            Tocar("Confirmar");
            Assert.Equal("Talhão 2", await execucao);

            var numero = EntryEditarDados.Factory(Navegador, "Dose", EnumNumOuTexto.Numerico);
            execucao = Navegador.RunAsync(numero, (object)null);
            // The numeric entry is given 4,5 with a comma, and the run is expected to return the
            // number 4.5.
            Elementos<ProportionalNumericEntry>(numero).Single().Text = "4,5";
            Tocar("Confirmar");
            Assert.Equal(4.5, await execucao);

            execucao = Navegador.RunAsync(EntryEditarDados.Factory(Navegador, "Dose", EnumNumOuTexto.Numerico), (object)1.0);
            // Cancelar yields null even though this run was seeded with 1.0, and it leaves the
            // root in front.
            Tocar("Cancelar");
            Assert.Null(await execucao);
            Assert.Same(Root, Topo);
        }
    }
}
