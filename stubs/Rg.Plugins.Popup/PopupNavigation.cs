// Stand-in for Rg.Plugins.Popup's popup stack: the pop-ups open, the top one last.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Services
{
    public class PopupNavigationEventArgs : EventArgs
    {
        public PopupNavigationEventArgs(PopupPage page)
        {
            Page = page;
        }

        public PopupPage Page { get; }
    }

    public class PopupNavigation
    {
        private readonly List<PopupPage> pilha = new List<PopupPage>();

        public static PopupNavigation Instance { get; } = new PopupNavigation();

        public IReadOnlyList<PopupPage> PopupStack => pilha;

        /// <summary>Raised when a pop-up opens; the platform lays it out then.</summary>
        public event EventHandler<PopupNavigationEventArgs> Pushed;

        public Task PushAsync(PopupPage page, bool animate = true)
        {
            // A page that is already open is pushed again here, while the library throws instead.
            pilha.Add(page);
            Pushed?.Invoke(this, new PopupNavigationEventArgs(page));
            page.SendAppearing();
            return Task.CompletedTask;
        }

        public Task PopAsync(bool animate = true)
        {
            // With no pop-up open this does nothing, while the library's PopAsync throws
            // IndexOutOfRangeException; animate is ignored.
            if (pilha.Count > 0)
            {
                var page = pilha[pilha.Count - 1];
                pilha.RemoveAt(pilha.Count - 1);
                page.SendDisappearing();
            }
            return Task.CompletedTask;
        }

        public async Task PopAllAsync(bool animate = true)
        {
            while (pilha.Count > 0)
            {
                await PopAsync(animate);
            }
        }
    }
}

namespace Rg.Plugins.Popup.Extensions
{
    using Rg.Plugins.Popup.Services;

    public static class NavigationExtension
    {
        public static Task PushPopupAsync(this INavigation navigation, PopupPage page, bool animate = true)
            => PopupNavigation.Instance.PushAsync(page, animate);

        public static Task PopPopupAsync(this INavigation navigation, bool animate = true)
            => PopupNavigation.Instance.PopAsync(animate);

        public static Task PopAllPopupAsync(this INavigation navigation, bool animate = true)
            => PopupNavigation.Instance.PopAllAsync(animate);
    }
}
