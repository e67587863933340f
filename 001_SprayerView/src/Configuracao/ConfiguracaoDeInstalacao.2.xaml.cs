/*
 * Builds the installation configuration page: the constructor records the page in
 * TelaConfiguracaoDeInstalacao, creates its section objects, loads the XAML layout and hides the
 * navigation bar.
 */
using Sprayer.Traducao;
using System;
using Verion.Presentation.View;
using Verion.Presentation.View.UseCase;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace Sprayer.View.Configuracao
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ConfiguracaoDeInstalacao : ContentPage, PresenterBase<Core.ViewModel.Configuracao.ConfiguracaoDeInstalacaoViewModel, Verion.Void, Verion.Void>, PresenterHandle
    {
        public ConfiguracaoDeInstalacao()
        {
            TelaConfiguracaoDeInstalacao = this;

            // The section objects are created before InitializeComponent, so they already exist
            // while the XAML markup is loaded.
            LicenceControl = new LicenceControl();
            ControleEspalhamento = new ControleEspalhamento();
            PilotoAutomatico = new PilotoAutomatico();
            BotoeiraDeTrabalho = new BotoeiraDeTrabalho();
            GuiaDeNavegacao = new GuiaDeNavegacao();
            Produto = new Produto();
            SimularVelocidadeNoStart = new SimularVelocidadeNoStart();

            InitializeComponent();
            // Hides the navigation bar when this page is shown inside a NavigationPage.
            TelaConfiguracaoDeInstalacao.SetValue(NavigationPage.HasNavigationBarProperty, false);
        }

        
    }
}
