/*
 * Builds this page's content from its XAML at runtime and exposes the page title to the presenter
 * interface.
 */
using Verion;
using Verion.Presentation.View.UseCase;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Sprayer.Core.ViewModel.Configuracao;
namespace Sprayer.View.Configuracao
{
    public partial class ConfiguracaoDeInstalacao : ContentPage
            , PresenterBase<ConfiguracaoDeInstalacaoViewModel, Void, Void>
    {

        /// <summary>
        /// Passes the page's own Title through, so the presenter sees the same title.
        /// </summary>
        string Verion.Presentation.View.PresenterHandle.Title
        {
            get => Title;
        }

        private void __InitComponentRuntime()
        {
            Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(ConfiguracaoDeInstalacao));

            // Must follow LoadFromXaml, because the named element exists only after the XAML is
            // loaded.
            TelaConfiguracaoDeInstalacao = this.FindByName<ContentPage>("TelaConfiguracaoDeInstalacao");
        }
    }
}
