/*
 * Runs one warning pop-up's view model with no page around it, to check the run rules that all
 * view models share. Test parallelization is turned off for the assembly because these tests share
 * static state such as Application.Current.
 */
using System.Threading.Tasks;
using Sprayer.Core.ViewModel.PopUp.Avisos;
using Sprayer.Host;
using Verion;
using Verion.Domain.Application.Messaging;
using Verion.Maquina;
using Verion.Presentation.View;
using Xamarin.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Sprayer.Tests
{
    /// <summary>The rules of the view models' base that every screen rests on.</summary>
    public class ModeloApresentacaoTests
    {
        private readonly AvisoTesteDeCalibracaoComandoPopUpViewModel aviso;

        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets a fresh platform,
        /// application and view model.
        /// </summary>
        public ModeloApresentacaoTests()
        {
            PlataformaHeadless.Iniciar();
            Application.Current = new Application { MainPage = new NavigationPage(new ContentPage()) };
            aviso = new AvisoTesteDeCalibracaoComandoPopUpViewModel(new Bus(new MaquinaSprayer()), new MessageDialog(), new NavigationController());
        }

        [Fact]
        public async Task UmaExecucaoTerminaComOValorDadoAFinish()
        {
            var execucao = aviso.RunAsync(Void.Value, null);
            aviso.AvisoVolumeColetadoNaoInformadoPopUp.Execute(null);
            // WaitAsync turns a run that never finishes into a timeout failure instead of a hung
            // test.
            Assert.True(await execucao.WaitAsync(System.TimeSpan.FromSeconds(5)));
        }

        [Fact]
        public async Task VoltarTerminaAExecucaoSemValorEFinishSemExecucaoNaoFazNada()
        {
            var execucao = aviso.RunAsync(Void.Value, null);
            aviso.BtnVoltar.Execute(null);
            Assert.Null(await execucao.WaitAsync(System.TimeSpan.FromSeconds(5)));
            // The second Voltar finds no pending run, so Finish does nothing and the UI stays
            // free.
            aviso.BtnVoltar.Execute(null);
            Assert.True(aviso.UILivre);
        }

        [Fact]
        public void CadaExecucaoComecaComATelaLivre()
        {
            aviso.UILivre = false;
            _ = aviso.RunAsync(Void.Value, null);
            // The run is not awaited, so UILivre has to be reset before the run's first await
            // yields.
            Assert.True(aviso.UILivre);
        }
    }
}
