// Stand-in for the Verion framework's message dialog: an alert on the page in front, answered by
// the platform.
using System.Linq;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Verion.Presentation.View
{
    public enum EventLevel
    {
        Informational,
        Warning,
        Error
    }

    public class MessageDialog
    {
        public Task ShowAsync(string message, string title = null, EventLevel level = EventLevel.Informational)
        {
            var alerta = new AlertArguments(title ?? level.ToString(), message, null, "OK");
            MessagingCenter.Send(PaginaAtual(), Page.AlertSignalName, alerta);
            return alerta.Result.Task;
        }

        private static Page PaginaAtual()
        {
            var popup = PopupNavigation.Instance.PopupStack.LastOrDefault();
            if (popup != null)
            {
                return popup;
            }

            var principal = Application.Current.MainPage;
            return principal.Navigation.NavigationStack.LastOrDefault() ?? principal;
        }
    }
}
