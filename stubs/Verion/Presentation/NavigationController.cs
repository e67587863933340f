// Stand-in for the Verion framework's navigation: shows a presenter's page (a pop-up on the popup
// stack, any other page on the app's NavigationPage) and awaits the presenter's run.
using System.Linq;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Verion.Presentation.View.UseCase;
using Xamarin.Forms;

namespace Verion.Presentation.View
{
    public enum NavigationAction
    {
        Push,
        Pushed,
        PushNoAnimation
    }

    public class NavigationController
    {
        private static INavigation Navegacao => Application.Current.MainPage.Navigation;

        public Task<TOutput> RunAsync<TOutput>(Presenter<Void, TOutput> presenter, NavigationAction action = NavigationAction.Push)
            => RunAsync(presenter, Void.Value, action);

        public async Task<TOutput> RunAsync<TInput, TOutput>(Presenter<TInput, TOutput> presenter, TInput input, NavigationAction action = NavigationAction.Push)
        {
            var animado = action != NavigationAction.PushNoAnimation;
            if (presenter is PopupPage popup)
            {
                await Navegacao.PushPopupAsync(popup, animado);
            }
            else if (presenter is Page pagina && Navegacao.NavigationStack.Contains(pagina))
            {
                // A page that is already shown comes back to the front.
                while (Navegacao.NavigationStack.Last() != pagina)
                {
                    await Navegacao.PopAsync(animado);
                }
            }
            else if (presenter is Page outra)
            {
                await Navegacao.PushAsync(outra, animado);
            }

            return await presenter.RunAsync(input, new PresentationExecutionContext());
        }

        /// <summary>Closes the top pop-up if one is open, else goes back one page.</summary>
        public Task PopAsync()
            => PopupNavigation.Instance.PopupStack.Count > 0 ? Navegacao.PopPopupAsync() : Navegacao.PopAsync();

        public async Task PopToRootAsync()
        {
            await Navegacao.PopAllPopupAsync();
            await Navegacao.PopToRootAsync();
        }
    }
}
