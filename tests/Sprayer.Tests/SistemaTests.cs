/*
 * Walks the Sistema menu's installation settings and the screens under them. The tests check that
 * each check box writes into the view model's PulverizacaoClone at once, and that each configure
 * button works only while its box is ticked. They also check what the bus's Maquina holds for this
 * device after Confirmar. Maquina can be told to answer with a warning, which lets the tests check
 * the alerts PlataformaHeadless collects, whether the screen stays open, and that nothing is
 * stored.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Services;
using Sprayer.Core.Estados;
using Sprayer.Host;
using Sprayer.View.Configuracao;
using Sprayer.View.Informacao;
using Sprayer.View.PopUp;
using Sprayer.View.PopUp.Avisos;
using Verion.Maquina.Capacidade.Aplicativos.Mensagens.ModuloPulverizacao.AplicativoSprayer;
using Verion.Presentation.View.Layout.XamarinForms.Pages.ListaSelecao;
using Xamarin.Forms;
using Xunit;

namespace Sprayer.Tests
{
    /// <summary>Root → Sistema: installation settings and the screens under them.</summary>
    public class SistemaTests : TesteDoApp
    {
        /// <summary>
        /// Returns the installation screen typed, so tests can reach its view model and command
        /// buttons.
        /// </summary>
        private ConfiguracaoDeInstalacao AbrirInstalacao()
        {
            Tocar("Sistema");
            Tocar("Configuração de instalação");
            return Assert.IsType<ConfiguracaoDeInstalacao>(Topo);
        }

        /// <summary>
        /// Key under which Maquina stores what the app sends; after a refused send, ConfiguracaoDe
        /// is expected to return null.
        /// </summary>
        private Guid Dispositivo => Root.ModeloApresentacao.SessaoUsuario.IdentidadeDispositivo;

        [Fact]
        public void CadaCaixaGravaSuaInstalacaoEHabilitaSeuConfigurar()
        {
            Tocar("Sistema");
            // The Sistema pop-up's view model is kept so the test can see its Configuração button
            // stay Pressionado while the installation screen is open and return to Normal after
            // Cancelar.
            var menu = Assert.IsType<SistemaPopUp>(Topo).ModeloApresentacao;
            Tocar("Configuração de instalação");
            var instalacao = Assert.IsType<ConfiguracaoDeInstalacao>(Topo);
            var vm = instalacao.ModeloApresentacao;
            var clone = Root.ModeloApresentacao.SprayerViewModel.PulverizacaoClone;

            // With the guide's box unticked, its configure command opens nothing and the
            // installation screen stays in front.
            Tocar(vm.BtnConfigurarGuiaDeNavegacao);
            Assert.Same(instalacao, Topo);

            // Takes the row that holds the Guia de navegação label, through the label's parent,
            // and expects exactly one CheckBox in it.
            var linhaDaGuia = Elementos<Label>(instalacao).First(rotulo => rotulo.Text == "Guia de navegação").Parent;
            Elementos<CheckBox>(linhaDaGuia).Single().IsChecked = true;
            Assert.True(clone.InstalacaoGuiaDeNavegacao);
            // Ticking the box writes the flag into the clone and enables the guide's configure
            // button; unticking a box below turns its button to Desabilitado.
            Assert.Equal(EstadosDoBotao.Normal, vm.EstadoBtnGuiaDeNavegacao);
            Tocar(vm.BtnConfigurarGuiaDeNavegacao);
            Assert.IsType<ConfigurarGuiaDeNavegacao>(Topo);
            Tocar("Cancelar");
            Assert.Same(instalacao, Topo);
            Assert.Equal(EstadosDoBotao.Pressionado, menu.EstadoConfiguracao);

            // Setting the view-model properties directly has the same effect as ticking the boxes:
            // each flag lands in the clone.
            vm.PilotoAutomaticoCheckBox = true;
            vm.BotoeiraDeTrabalhoCheckBox = true;
            vm.SimularVelocidadeNoStartCheckBox = true;
            Assert.True(clone.InstalacaoPilotoAutomatico && clone.InstalacaoBotoeiraTrabalho && clone.InstalacaoSimularVelocidadeNoStart);
            vm.BotoeiraDeTrabalhoCheckBox = false;
            Assert.Equal(EstadosDoBotao.Desabilitado, vm.EstadoBtnBotoeiraDeTrabalho);

            Tocar("Cancelar");
            Assert.Same(Root, Topo);
            Assert.Equal(EstadosDoBotao.Normal, menu.EstadoConfiguracao);
        }

        [Fact]
        public void ConfirmarEnviaAConfiguracaoAMaquinaEFechaATela()
        {
            var instalacao = AbrirInstalacao();
            instalacao.ModeloApresentacao.GuiaDeNavegacaoCheckBox = true;
            Tocar("Confirmar");

            // Confirmar has sent the clone to the machine and closed the screen back to the root.
            var enviada = Root.ModeloApresentacao.Bus.Maquina.ConfiguracaoDe(Dispositivo);
            Assert.True(enviada.InstalacaoGuiaDeNavegacao);
            // Alertas keeps alerts in order, each prefixed with its kind, so the last one is the
            // message this Confirmar produced.
            Assert.Equal("Informational: Configurações alteradas com sucesso!", PlataformaHeadless.Alertas.Last());
            Assert.Same(Root, Topo);
        }

        [Fact]
        public async Task UmAvisoDaMaquinaMantemATelaEUmControladorDesconhecidoEhUmErro()
        {
            var instalacao = AbrirInstalacao();
            instalacao.ModeloApresentacao.SimularVelocidadeNoStartCheckBox = true;
            Tocar(instalacao.ModeloApresentacao.BtnSimularVelocidadeNoStart);
            var velocidade = Assert.IsType<ConfigurarVelocidadeSimulacaoStart>(Topo);

            // The machine answers this send with ConfiguracaoRecusada. The app then shows an error
            // alert, keeps the speed screen open and frees the UI (UILivre), and nothing is stored
            // for the device.
            Root.ModeloApresentacao.Bus.Maquina.ResponderComAviso(AvisosSprayer.ConfiguracaoRecusada);
            Tocar("Confirmar");
            Assert.EndsWith("Erro ao alterar dose teórica, aviso: ConfiguracaoRecusada", PlataformaHeadless.Alertas.Last());
            Assert.Same(velocidade, Topo);
            Assert.True(velocidade.ModeloApresentacao.UILivre);
            Assert.Null(Root.ModeloApresentacao.Bus.Maquina.ConfiguracaoDe(Dispositivo));

            // Sets a controller type the app does not know, which makes the confirm task throw
            // InvalidOperationException. Calling TaskBtnConfirmar directly lets the test await the
            // exception, and the screen and UILivre are still expected to be unchanged.
            Root.ModeloApresentacao.SprayerViewModel.TipoControlador = (EnumTipoControlador)99;
            await Assert.ThrowsAsync<InvalidOperationException>(() => velocidade.ModeloApresentacao.TaskBtnConfirmar());
            Assert.Same(velocidade, Topo);
            Assert.True(velocidade.ModeloApresentacao.UILivre);
        }

        [Fact]
        public void BotoeiraMostraSuasListasOTesteEOAvisoAoLadoDoSeuQuadro()
        {
            var instalacao = AbrirInstalacao();
            instalacao.ModeloApresentacao.BotoeiraDeTrabalhoCheckBox = true;
            Tocar(instalacao.ModeloApresentacao.BtnConfigurarBotoeiraDeTrabalho);
            var botoeira = Assert.IsType<ConfigurarBotoeiraDeTrabalho>(Topo);
            var vm = botoeira.ModeloApresentacao;

            var listas = Elementos<ListaSelecaoBorda>(botoeira).ToList();
            // The first list starts on Switch and the second on 215496; the assertion expects
            // index 3 to select 215499.
            Assert.Equal("Switch", listas[0].SelectedItem);
            Assert.Equal(215496, listas[1].SelectedItem);
            listas[1].SelectedIndex = 3;
            Assert.Equal(215499, vm.EnderecoSelecionado);

            // Tapping the Desligado label switches the application on, and the screen then shows
            // Ligado.
            Tocar("Desligado");
            Assert.True(vm.AplicacaoLigada);
            Assert.Contains("Ligado", Textos(botoeira));

            Tocar(vm.AvisoInverterLeituraDoSensorPopUp);
            var aviso = Assert.IsType<AvisoInverterLeituraDoSensorPopUp>(Topo);
            // A non-zero translation shows the warning has been moved from its default place. A
            // background click then dismisses only the warning, leaving the botoeira screen in
            // front.
            Assert.NotEqual(0, aviso.Content.TranslationX + aviso.Content.TranslationY);
            aviso.SendBackgroundClick();
            Assert.Same(botoeira, Topo);
            Assert.Equal(EstadosDoBotao.Pressionado, instalacao.ModeloApresentacao.EstadoBtnBotoeiraDeTrabalho);

            // Confirmar on this sub-screen sends the configuration but returns to the installation
            // screen, not to the root.
            Tocar("Confirmar");
            Assert.NotNull(Root.ModeloApresentacao.Bus.Maquina.ConfiguracaoDe(Dispositivo));
            Assert.Same(instalacao, Topo);
        }

        [Fact]
        public void ProdutoConfirmaComoOsSeusVizinhos()
        {
            var instalacao = AbrirInstalacao();
            Tocar(instalacao.ModeloApresentacao.BtnProduto);
            Assert.IsType<ConfigurarProduto>(Topo);
            // The product screen, like the other installation sub-screens, sends on Confirmar and
            // returns to the installation screen.
            Tocar("Confirmar");
            Assert.NotNull(Root.ModeloApresentacao.Bus.Maquina.ConfiguracaoDe(Dispositivo));
            Assert.Same(instalacao, Topo);
        }

        [Fact]
        public void VelocidadeDeSimulacaoMostraSeuAvisoEInformacaoDoSistemaVolta()
        {
            Tocar("Sistema");
            var menu = Assert.IsType<SistemaPopUp>(Topo).ModeloApresentacao;
            Tocar("Velocidade de simulação");
            var velocidade = Assert.IsType<ConfigurarVelocidadeSimulacaoStart>(Topo);
            Tocar(velocidade.ModeloApresentacao.BtnInformacaoAvisoVelocidade);
            Assert.IsType<AvisoVelocidade>(Topo);
            // The back button closes only the warning, and the Sistema menu's speed button stays
            // Pressionado until Cancelar.
            Topo.SendBackButtonPressed();
            Assert.Same(velocidade, Topo);
            Assert.Equal(EstadosDoBotao.Pressionado, menu.EstadoVelocidadeSimulacao);
            Tocar("Cancelar");
            Assert.Same(Root, Topo);
            Assert.Equal(EstadosDoBotao.Normal, menu.EstadoVelocidadeSimulacao);

            Tocar("Sistema");
            Tocar("Informação do sistema");
            Assert.IsType<InformacaoDoSistema>(Topo);
            Tocar("Voltar");
            Assert.Same(Root, Topo);
            // Leaving system information must also leave the Rg.Plugins pop-up stack empty.
            Assert.Empty(PopupNavigation.Instance.PopupStack);
        }
    }
}
