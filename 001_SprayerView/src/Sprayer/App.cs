/*
 * Opens the app's secondary popup screens, with one async method per screen, and every method
 * follows the same three steps. Each call builds a new view model from ProvedorDeServicos and
 * passes it to a new popup view. It then registers that view with RenderizadorDeTelas, and only
 * after that awaits the view's RunAsync, passing input, context and cancellation token through
 * unchanged. These methods keep no view or view model between calls, so each opening starts with
 * new view model state.
 */
using Sprayer.View;
using Sprayer.View.PopUp;
using System;
using System.Threading;
using System.Threading.Tasks;
using Verion;
using Verion.Model.Emulator.Xamarin;
using Verion.Model.Serializer.JSon;
using Verion.Presentation.View;
using Verion.Presentation.View.UseCase;
using Xamarin.Essentials;
using Xamarin.Forms;
using Void = Verion.Void;

namespace Sprayer
{
    public partial class App
    {
        #region [ Telas Secundarias ]

        
        /// <summary>
        /// The task returned here finishes only when the popup's run ends, and any exception or
        /// cancellation raised by that run comes back to the caller through the await.
        /// </summary>
        public async Task<Void> ExibirTela_ConfigurarVelocidadeKMHPopUp(Void input, PresentationExecutionContext context, CancellationToken cancellationToken = default)
        {
            // The view model is built first because the popup's constructor needs it, and
            // ProvedorDeServicos is the only thing App passes to it.
            ConfigurarVelocidadeKMHPopUp configurarVelocidadeKMHPopUp = new ConfigurarVelocidadeKMHPopUp(new Sprayer.Core.ViewModel.PopUp.ConfigurarVelocidadeKMHPopUpViewModel(ProvedorDeServicos));
            // Registration happens before RunAsync is awaited, so RenderizadorDeTelas already
            // holds this view when its run starts.
            RenderizadorDeTelas.RegistrarApresentador(configurarVelocidadeKMHPopUp);

            // The popup gets the caller's own cancellation token, not a linked or replaced one.
            return await configurarVelocidadeKMHPopUp.RunAsync(input, context, cancellationToken);
        }
        

        
        /// <summary>
        /// This method and the next build different popup and view model types but run the same
        /// steps in the same order.
        /// </summary>
        public async Task<Void> ExibirTela_ConfigurarVazaoPorBicoComMedidaPopUp(Void input, PresentationExecutionContext context, CancellationToken cancellationToken = default)
        {
            ConfigurarVazaoPorBicoComMedidaPopUp configurarVazaoPorBicoComMedidaPopUp = new ConfigurarVazaoPorBicoComMedidaPopUp(new Sprayer.Core.ViewModel.PopUp.ConfigurarVazaoPorBicoComMedidaPopUpViewModel(ProvedorDeServicos));
            RenderizadorDeTelas.RegistrarApresentador(configurarVazaoPorBicoComMedidaPopUp);

            return await configurarVazaoPorBicoComMedidaPopUp.RunAsync(input, context, cancellationToken);
        }
        

        
        public async Task<Void> ExibirTela_ConfigurarVazaoPorBicoSemMedidaPopUp(Void input, PresentationExecutionContext context, CancellationToken cancellationToken = default)
        {
            ConfigurarVazaoPorBicoSemMedidaPopUp configurarVazaoPorBicoSemMedidaPopUp = new ConfigurarVazaoPorBicoSemMedidaPopUp(new Sprayer.Core.ViewModel.PopUp.ConfigurarVazaoPorBicoSemMedidaPopUpViewModel(ProvedorDeServicos));
            RenderizadorDeTelas.RegistrarApresentador(configurarVazaoPorBicoSemMedidaPopUp);

            return await configurarVazaoPorBicoSemMedidaPopUp.RunAsync(input, context, cancellationToken);
        }
        

        
        /// <summary>
        /// Follows the same pattern, except that the view type's name does not end in PopUp, while
        /// its view model type is ExibirMensagemBluetoothViewModel.
        /// </summary>
        public async Task<Void> ExibirTela_ExibirMensagemBluetooth(Void input, PresentationExecutionContext context, CancellationToken cancellationToken = default)
        {
            ExibirMensagemBluetooth exibirMensagemBluetooth = new ExibirMensagemBluetooth(new Sprayer.Core.ViewModel.PopUp.ExibirMensagemBluetoothViewModel(ProvedorDeServicos));
            RenderizadorDeTelas.RegistrarApresentador(exibirMensagemBluetooth);

            return await exibirMensagemBluetooth.RunAsync(input, context, cancellationToken);
        }
        

        
        /// <summary>
        /// The method name ends in PopUp, but the view it builds is ExibirMensagem, paired with
        /// ExibirMensagemPopUpViewModel, so the method names and view class names do not always
        /// match one to one.
        /// </summary>
        public async Task<Void> ExibirTela_ExibirMensagemPopUp(Void input, PresentationExecutionContext context, CancellationToken cancellationToken = default)
        {
            ExibirMensagem exibirMensagem = new ExibirMensagem(new Sprayer.Core.ViewModel.PopUp.ExibirMensagemPopUpViewModel(ProvedorDeServicos));
            RenderizadorDeTelas.RegistrarApresentador(exibirMensagem);

            return await exibirMensagem.RunAsync(input, context, cancellationToken);
        }
        

        
        /// <summary>
        /// Input here is Void, so the popup gets no starting data from the caller, and whatever it
        /// shows must come from its view model and ProvedorDeServicos.
        /// </summary>
        public async Task<Void> ExibirTela_ConfigurarQuantidadeDeBicosPopUp(Void input, PresentationExecutionContext context, CancellationToken cancellationToken = default)
        {
            ConfigurarQuantidadeDeBicosPopUp configurarQuantidadeDeBicosPopUp = new ConfigurarQuantidadeDeBicosPopUp(new Sprayer.Core.ViewModel.PopUp.ConfigurarQuantidadeDeBicosPopUpViewModel(ProvedorDeServicos));
            RenderizadorDeTelas.RegistrarApresentador(configurarQuantidadeDeBicosPopUp);

            return await configurarQuantidadeDeBicosPopUp.RunAsync(input, context, cancellationToken);
        }
        

        
        public async Task<Void> ExibirTela_ConfigurarVelocidadeDeAplicacaoPopUp(Void input, PresentationExecutionContext context, CancellationToken cancellationToken = default)
        {
            ConfigurarVelocidadeDeAplicacaoPopUp configurarVelocidadeDeAplicacaoPopUp = new ConfigurarVelocidadeDeAplicacaoPopUp(new Sprayer.Core.ViewModel.PopUp.ConfigurarVelocidadeDeAplicacaoPopUpViewModel(ProvedorDeServicos));
            RenderizadorDeTelas.RegistrarApresentador(configurarVelocidadeDeAplicacaoPopUp);

            return await configurarVelocidadeDeAplicacaoPopUp.RunAsync(input, context, cancellationToken);
        }
        

        
        /// <summary>
        /// Each call to this method makes a separate view and view model, so opening it twice in a
        /// row gives two independent instances.
        /// </summary>
        public async Task<Void> ExibirTela_ConfigurarCulturasPopUp(Void input, PresentationExecutionContext context, CancellationToken cancellationToken = default)
        {
            ConfigurarCulturasPopUp configurarCulturasPopUp = new ConfigurarCulturasPopUp(new Sprayer.Core.ViewModel.PopUp.ConfigurarCulturasPopUpViewModel(ProvedorDeServicos));
            RenderizadorDeTelas.RegistrarApresentador(configurarCulturasPopUp);

            return await configurarCulturasPopUp.RunAsync(input, context, cancellationToken);
        }
        

        
        public async Task<Void> ExibirTela_ConfigurarTemperaturaDoArPopUp(Void input, PresentationExecutionContext context, CancellationToken cancellationToken = default)
        {
            ConfigurarTemperaturaDoArPopUp configurarTemperaturaDoArPopUp = new ConfigurarTemperaturaDoArPopUp(new Sprayer.Core.ViewModel.PopUp.ConfigurarTemperaturaDoArPopUpViewModel(ProvedorDeServicos));
            RenderizadorDeTelas.RegistrarApresentador(configurarTemperaturaDoArPopUp);

            return await configurarTemperaturaDoArPopUp.RunAsync(input, context, cancellationToken);
        }
        

        
        public async Task<Void> ExibirTela_ConfigurarUmidadeDoArPopUp(Void input, PresentationExecutionContext context, CancellationToken cancellationToken = default)
        {
            ConfigurarUmidadeDoArPopUp configurarUmidadeDoArPopUp = new ConfigurarUmidadeDoArPopUp(new Sprayer.Core.ViewModel.PopUp.ConfigurarUmidadeDoArPopUpViewModel(ProvedorDeServicos));
            RenderizadorDeTelas.RegistrarApresentador(configurarUmidadeDoArPopUp);

            return await configurarUmidadeDoArPopUp.RunAsync(input, context, cancellationToken);
        }
        

        
        /// <summary>
        /// Builds ConfigurarEnderecoPopUp, a type separate from the popup built by
        /// ExibirTela_ConfigurarEnderecoDaEletronicaSensorDePressaoPopUp further down.
        /// </summary>
        public async Task<Void> ExibirTela_ConfigurarEnderecoPopUp(Void input, PresentationExecutionContext context, CancellationToken cancellationToken = default)
        {
            ConfigurarEnderecoPopUp configurarEnderecoPopUp = new ConfigurarEnderecoPopUp(new Sprayer.Core.ViewModel.PopUp.ConfigurarEnderecoPopUpViewModel(ProvedorDeServicos));
            RenderizadorDeTelas.RegistrarApresentador(configurarEnderecoPopUp);

            return await configurarEnderecoPopUp.RunAsync(input, context, cancellationToken);
        }
        

        
        public async Task<Void> ExibirTela_ConfigurarCondicoesClimaticasDaAplicacaoPopUp(Void input, PresentationExecutionContext context, CancellationToken cancellationToken = default)
        {
            ConfigurarCondicoesClimaticasDaAplicacaoPopUp configurarCondicoesClimaticasDaAplicacaoPopUp = new ConfigurarCondicoesClimaticasDaAplicacaoPopUp(new Sprayer.Core.ViewModel.PopUp.ConfigurarCondicoesClimaticasDaAplicacaoPopUpViewModel(ProvedorDeServicos));
            RenderizadorDeTelas.RegistrarApresentador(configurarCondicoesClimaticasDaAplicacaoPopUp);

            return await configurarCondicoesClimaticasDaAplicacaoPopUp.RunAsync(input, context, cancellationToken);
        }
        

        
        /// <summary>
        /// The view built here is EnderecoDaEletronicaSensorDePressaoPopUp, which has no Configurar
        /// prefix. Its RunAsync passes the call on to the view model, and its back button and
        /// outside taps run BtnVoltar, so closing it either way also goes through the view model.
        /// </summary>
        public async Task<Void> ExibirTela_ConfigurarEnderecoDaEletronicaSensorDePressaoPopUp(Void input, PresentationExecutionContext context, CancellationToken cancellationToken = default)
        {
            // A new view model is needed for every call because the view keeps it as both binding
            // context and ModeloApresentacao for the view's whole life.
            EnderecoDaEletronicaSensorDePressaoPopUp configurarEnderecoDaEletronicaSensorDePressaoPopUp = new EnderecoDaEletronicaSensorDePressaoPopUp(new Sprayer.Core.ViewModel.PopUp.EnderecoDaEletronicaSensorDePressaoPopUpViewModel(ProvedorDeServicos));
            RenderizadorDeTelas.RegistrarApresentador(configurarEnderecoDaEletronicaSensorDePressaoPopUp);

            // What the caller gets back is whatever the view model's RunAsync returns, because the
            // view adds nothing on top.
            return await configurarEnderecoDaEletronicaSensorDePressaoPopUp.RunAsync(input, context, cancellationToken);
        }
        

        
        public async Task<Void> ExibirTela_ConfigurarCalibracaoDeNivelUnicoPopUp(Void input, PresentationExecutionContext context, CancellationToken cancellationToken = default)
        {
            ConfigurarCalibracaoDeNivelUnicoPopUp configurarCalibracaoDeNivelUnicoPopUp = new ConfigurarCalibracaoDeNivelUnicoPopUp(new Sprayer.Core.ViewModel.PopUp.ConfigurarCalibracaoDeNivelUnicoPopUpViewModel(ProvedorDeServicos));
            RenderizadorDeTelas.RegistrarApresentador(configurarCalibracaoDeNivelUnicoPopUp);

            return await configurarCalibracaoDeNivelUnicoPopUp.RunAsync(input, context, cancellationToken);
        }
        

        
        /// <summary>
        /// This is the last screen in the region, and a new screen would follow the same order: new
        /// view model, new view, register, then await the run.
        /// </summary>
        public async Task<Void> ExibirTela_ConfigurarRaioPopUp(Void input, PresentationExecutionContext context, CancellationToken cancellationToken = default)
        {
            ConfigurarRaioPopUp configurarRaioPopUp = new ConfigurarRaioPopUp(new Sprayer.Core.ViewModel.PopUp.ConfigurarRaioPopUpViewModel(ProvedorDeServicos));
            RenderizadorDeTelas.RegistrarApresentador(configurarRaioPopUp);

            // Awaiting here, rather than returning the task directly, keeps this method on the
            // call path if the run fails, the same as in the other methods.
            return await configurarRaioPopUp.RunAsync(input, context, cancellationToken);
        }
        

        #endregion
    }
}
