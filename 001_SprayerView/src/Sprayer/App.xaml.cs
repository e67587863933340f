/*
 * Builds the whole object graph once, at start-up. One Bus, MessageDialog, NavigationController,
 * user session and simulated sprayer are created first and passed to every view model that needs
 * them. Each screen is built only after the pages its view model opens, since those pages are
 * constructor arguments. The pressure sensor screen and its electronics pop-up need each other, so
 * one of them gets the other through a lambda that is read later. The Root page is built last,
 * wrapped in a NavigationPage and set as MainPage, and four pages that no local code uses are kept
 * as properties.
 */
using System;
using Sprayer.Core.Estados;
using Sprayer.Core.ViewModel;
using Sprayer.Core.ViewModel.Acionamento;
using Sprayer.Core.ViewModel.Configuracao;
using Sprayer.Core.ViewModel.Informacao;
using Sprayer.Core.ViewModel.PopUp;
using Sprayer.Core.ViewModel.PopUp.Avisos;
using Sprayer.Core.ViewModel.Sprayer;
using Sprayer.Core.ViewModel.Teste;
using Sprayer.EstilosDaAplicacao;
using Sprayer.View;
using Sprayer.View.Acionamento;
using Sprayer.View.Configuracao;
using Sprayer.View.Informacao;
using Sprayer.View.PopUp;
using Sprayer.View.PopUp.Avisos;
using Sprayer.View.Teste;
using Verion.Aplicacao.Login.Aplicacao.Login;
using Verion.Domain.Application.Messaging;
using Verion.Maquina;
using Verion.Maquina.Capacidade.Aplicativos.Mensagens.ModuloPulverizacao.AplicativoSprayer.Dados;
using Verion.Presentation.View;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Sprayer
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class App : Application
    {
        /// <summary>
        /// The composition root: the services, then every screen and its view model, each created
        /// once; a screen is built after the screens that its view model runs.
        /// </summary>
        public App()
        {
            // The style dictionaries and the pages find the colours of App.xaml through
            // Application.Current, so these are merged once the colours are in place.
            Current = this;
            // InitializeComponent must come first, because it loads the colours from App.xaml that
            // the three dictionaries below look up.
            InitializeComponent();
            Resources.MergedDictionaries.Add(new EstilosImplicitos());
            Resources.MergedDictionaries.Add(new EstilosDeLayouts());
            Resources.MergedDictionaries.Add(new EstilosDeComponentes());

            // Every view model below receives this same Bus instance, built over a single
            // MaquinaSprayer.
            var bus = new Bus(new MaquinaSprayer());
            var md = new MessageDialog();
            // A single NavigationController is shared by all view models and handed to many pages
            // as well, so every screen and pop-up is opened through the same controller.
            var nc = new NavigationController();
            // A new Guid is drawn on each start, so the session identity never carries over
            // between runs; the view models that take a session all get this one object.
            var sessao = new SessaoUsuario(Guid.NewGuid());
            // The sprayer runs in Simulacao mode over PulverizacaoSimulado, and the view models
            // that take the session receive this same instance.
            var sprayer = new SprayerViewModel(EnumTipoControlador.Simulacao, new PulverizacaoSimulado());

            // Avisos
            var avisoVelocidade = new AvisoVelocidade(new AvisoVelocidadeViewModel(bus, md, nc));
            // The warning pop-ups come first because the configuration and test view models below
            // take them as constructor arguments.
            var avisoInverterLeitura = new AvisoInverterLeituraDoSensorPopUp(new AvisoInverterLeituraDoSensorPopUpViewModel(bus, md, nc));
            var avisoTesteDeCalibracao = new AvisoTesteDeCalibracaoComandoPopUp(new AvisoTesteDeCalibracaoComandoPopUpViewModel(bus, md, nc));
            var avisoVolumeColetado = new AvisoVolumeColetadoNaoInformadoPopUp(new AvisoVolumeColetadoNaoInformadoPopUpViewModel(bus, md, nc));
            var avisoNovoValor = new AvisoNovoValorDePulsosDoFluxometroPopUp(new AvisoNovoValorDePulsosDoFluxometroPopUpViewModel(bus, md, nc));
            var avisoZerar = new AvisoZerarSensorPressaoPopUp(new AvisoZerarSensorPressaoPopUpViewModel(bus, md, nc));
            // This is assigned to a property, not a local, because no view model here takes it; a
            // caller reaches it through the App instance.
            AvisoSensorDePressao = new AvisoSensorDePressaoPopUp(new AvisoSensorDePressaoPopUpViewModel(bus, md, nc));

            // Configuração
            var guia = new ConfigurarGuiaDeNavegacao(new ConfigurarGuiaDeNavegacaoViewModel(bus, md, nc, sprayer, sessao), nc);
            // The same avisoInverterLeitura instance is passed to both the view model and the
            // page.
            var botoeira = new ConfigurarBotoeiraDeTrabalho(new ConfigurarBotoeiraDeTrabalhoViewModel(bus, md, nc, avisoInverterLeitura, sprayer, sessao), avisoInverterLeitura);
            // avisoVelocidade is likewise shared by the page and its view model, and
            // velocidadeSimulacao is later reused by the system pop-up and the calibration
            // information screen.
            var velocidadeSimulacao = new ConfigurarVelocidadeSimulacaoStart(new ConfigurarVelocidadeSimulacaoStartViewModel(bus, md, nc, avisoVelocidade, sprayer, sessao), avisoVelocidade, nc);
            var produto = new ConfigurarProduto(new ConfigurarProdutoViewModel(bus, md, nc, sprayer, sessao), nc);
            // This needs guia, botoeira, velocidadeSimulacao and produto, which is why those four
            // are built just above it.
            var instalacao = new ConfiguracaoDeInstalacao(new ConfiguracaoDeInstalacaoViewModel(bus, md, nc, guia, botoeira, velocidadeSimulacao, produto, sprayer, sessao));
            var larguraDasSecoes = new LarguraDasSecoes(new LarguraDasSecoesViewModel(bus, md, nc), nc);
            var distanciaAplicacao = new DistanciaEntreGpsEaAplicacao(new DistanciaEntreGpsEaAplicacaoViewModel(bus, md, nc), nc);
            var distanciaSecaoCentral = new DistanciaEntreGpsEaSecaoCentral(new DistanciaEntreGpsEaSecaoCentralViewModel(bus, md, nc), nc);
            var inerciaDasSecoes = new InerciaDoCorteDasSecoes(new InerciaDoCorteDasSecoesViewModel(bus, md, nc), nc);
            var inerciaDoAtuador = new InerciaDoCorteDeSecaoAtuador(new InerciaDoCorteDeSecaoAtuadorViewModel(bus, md, nc), nc);
            // Four screens built just above are passed in here; the actuator inertia screen is not
            // among them.
            ConfigurarSecoes = new ConfigurarSecoes(new ConfigurarSecoesViewModel(bus, md, nc, larguraDasSecoes, distanciaAplicacao, inerciaDasSecoes, distanciaSecaoCentral, sprayer, sessao));
            ConfigurarSensorDeTrabalho = new ConfigurarSensorDeTrabalho(new ConfigurarSensorDeTrabalhoViewModel(bus, md, nc));
            ConfigurarVelocidadeDeTrabalho = new ConfigurarVelocidadeDeTrabalho(new ConfigurarVelocidadeDeTrabalhoViewModel(bus, md, nc));
            var tanque = new ConfigurarTanque(new ConfigurarTanqueViewModel(bus, md, nc, sprayer, sessao), nc);
            var encherTanque = new EncherTanque(new EncherTanqueViewModel(bus, md, nc), nc);
            // This reuses the larguraDasSecoes page that ConfigurarSecoes also holds, so both open
            // the same page object.
            var doseTeorica = new DoseTeorica(new DoseTeoricaViewModel(bus, md, nc, larguraDasSecoes, sprayer, sessao), nc);
            var pulsos = new PulsosFluxometroDoComando(new PulsosFluxometroDoComandoViewModel(bus, md, nc), nc);
            var avancadaDeControle = new ConfiguracaoAvancadaDeControle(new ConfiguracaoAvancadaDeControleViewModel(bus, md, nc), nc);
            var avancadaDeValvula = new ConfiguracaoAvancadaDeValvula(new ConfiguracaoAvancadaDeValvulaViewModel(bus, md, nc), nc);
            var enderecoDoComando = new ConfiguracaoDeEnderecoDoComando(new ConfiguracaoDeEnderecoDoComandoViewModel(bus, md, nc));
            var enderecoDoAtuador = new ConfiguracaoDeEnderecoAtuador(new ConfiguracaoDeEnderecoAtuadorViewModel(bus, md, nc));
            var enderecoDoSensor = new ConfiguracaoEnderecoSensorDePressao(new ConfiguracaoEnderecoSensorDePressaoViewModel(bus, md, nc));
            // calcularPulsos needs both calibration warnings, and it must exist before the
            // calibration test screen that opens it.
            var calcularPulsos = new CalcularPulsosFluxometroComando(new CalcularPulsosFluxometroComandoViewModel(bus, md, nc, avisoVolumeColetado, avisoNovoValor), nc);

            // The pressure sensor screen and its electronics menu open each other.
            EnderecoDaEletronicaSensorDePressaoPopUp enderecoDoSensorPopUp = null;
            // The lambda reads enderecoDoSensorPopUp only when the button runs, which is after the
            // next line has assigned it; invoking it before then would yield null.
            var sensorDePressao = new ConfiguracaoSensorPressao(new ConfiguracaoSensorPressaoViewModel(bus, md, nc, () => enderecoDoSensorPopUp), nc);
            // The pop-up takes sensorDePressao, which closes the loop between the two.
            enderecoDoSensorPopUp = new EnderecoDaEletronicaSensorDePressaoPopUp(new EnderecoDaEletronicaSensorDePressaoPopUpViewModel(bus, md, nc, enderecoDoSensor, sensorDePressao, avisoZerar));

            // Teste, Acionamento, Informação
            var testeDeCalibracao = new TesteDeCalibracaoDoComando(new TesteDeCalibracaoDoComandoViewModel(bus, md, nc, avisoTesteDeCalibracao, calcularPulsos));
            // This needs testeDeCalibracao, which in turn needs calcularPulsos, so the order of
            // these lines matters.
            var testeInformacao = new TesteDeCalibracaoDoComandoInformacao(new TesteDeCalibracaoDoComandoInformacaoViewModel(bus, md, nc, pulsos, doseTeorica, larguraDasSecoes, velocidadeSimulacao, testeDeCalibracao, avisoTesteDeCalibracao));
            var acionamentoManual = new AcionamentoManualDoComando(new AcionamentoManualDoComandoViewModel(bus, md, nc));
            var informacaoDoGps = new InformacaoDoGps(new InformacaoDoGpsViewModel(bus, md, nc));
            var informacaoDoSistema = new InformacaoDoSistema(new InformacaoDoSistemaViewModel(bus, md, nc));

            // PopUps
            var comandoAvancado = new ComandoAvancadoPopUp(new ComandoAvancadoPopUpViewModel(bus, md, nc, avancadaDeControle, avancadaDeValvula, enderecoDoComando));
            // avisoZerar and sensorDePressao are shared with the electronics pop-up built earlier.
            var sensorDePressaoPopUp = new SensorDePressaoPopUp(new SensorDePressaoPopUpViewModel(bus, md, nc, avisoZerar, sensorDePressao));
            // The command menu needs five screens already built: comandoAvancado,
            // sensorDePressaoPopUp, pulsos, testeInformacao and acionamentoManual.
            var comando = new ComandoPopUp(new ComandoPopUpViewModel(bus, md, nc, comandoAvancado, sensorDePressaoPopUp, pulsos, testeInformacao, acionamentoManual));
            var enderecoDoAtuadorPopUp = new EnderecoDaEletronicaAtuadorDaSecaoPopUp(new EnderecoDaEletronicaAtuadorDaSecaoPopUpViewModel(bus, md, nc, inerciaDoAtuador, enderecoDoAtuador));
            var enderecoDoComandoPopUp = new EnderecoDaEletronicaComandoPopUp(new EnderecoDaEletronicaComandoPopUpViewModel(bus, md, nc, avancadaDeControle, enderecoDoComando, pulsos));
            var corteDasSecoesPopUp = new EnderecoDaEletronicaCorteDasSecoesPopUp(new EnderecoDaEletronicaCorteDasSecoesPopUpViewModel(bus, md, nc, inerciaDasSecoes));
            // The page receives the four address pop-ups as well as its view model, so the page
            // and the view model hold the same instances.
            var enderecoDaEletronica = new EnderecoDaEletronica(enderecoDoAtuadorPopUp, enderecoDoComandoPopUp, corteDasSecoesPopUp, enderecoDoSensorPopUp,
                new EnderecoDaEletronicaViewModel(bus, md, nc, enderecoDoComandoPopUp, enderecoDoSensorPopUp, corteDasSecoesPopUp, enderecoDoAtuadorPopUp));
            // This needs enderecoDaEletronica, so it is built after it.
            var controleDeSecao = new ControleDeSecaoPopUp(new ControleDeSecaoPopUpViewModel(bus, md, nc, inerciaDasSecoes, enderecoDaEletronica));
            var gps = new GpsPopUp(new GpsPopUpViewModel(bus, md, nc, informacaoDoGps));
            var sistema = new SistemaPopUp(new SistemaPopUpViewModel(bus, md, nc, instalacao, velocidadeSimulacao, informacaoDoSistema));
            var configuracaoTanque = new ConfiguracaoTanquePopUp(new ConfiguracaoTanquePopUpViewModel(bus, md, nc, tanque));
            var operacaoTanque = new OperacaoTanquePopUp(new OperacaoTanquePopUpViewModel(bus, md, nc, encherTanque));
            var rover = new RoverPopUp(new RoverPopUpViewModel(bus, md, nc));
            var rtk = new RTKPopUp(new RTKPopUpViewModel(bus, md, nc));
            // Rover, RTK and Piloto take no other screen, so their place in this order is free.
            var piloto = new PilotoPopUp(new PilotoPopUpViewModel(bus, md, nc));

            // The Root page takes eleven pop-ups, while RootViewModel takes nine of them;
            // comandoAvancado and sensorDePressaoPopUp go only to the page.
            var root = new Root(sistema, gps, comando, comandoAvancado, sensorDePressaoPopUp, controleDeSecao, configuracaoTanque, operacaoTanque, rover, rtk, piloto,
                new RootViewModel(bus, md, nc, sprayer, sessao, sistema, gps, comando, controleDeSecao, configuracaoTanque, operacaoTanque, rover, rtk, piloto));
            // This runs last because the Root page depends on nearly every screen above; wrapping
            // it in a NavigationPage makes it the first page of the navigation stack.
            MainPage = new NavigationPage(root);
        }

        /// <summary>Screens that no menu opens; a caller runs them through NavigationController.</summary>
        public ConfigurarSecoes ConfigurarSecoes { get; }

        public ConfigurarSensorDeTrabalho ConfigurarSensorDeTrabalho { get; }

        public ConfigurarVelocidadeDeTrabalho ConfigurarVelocidadeDeTrabalho { get; }

        /// <summary>
        /// Built from its own view model with the shared services; no view model in this
        /// constructor receives it.
        /// </summary>
        public AvisoSensorDePressaoPopUp AvisoSensorDePressao { get; }
    }
}
