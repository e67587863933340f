// Stand-in for the renderer (Xamarin.Forms' platform on the tablet): no platform runs on these
// machines, so this one draws nothing. It gives Device a real timer and runs main-thread calls at
// once, answers the alerts the app shows and keeps them so they can be read, gives the focus to
// what asks for it, and tells a pushed page that it appears.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Sprayer.Host
{
    public static class PlataformaHeadless
    {
        private static readonly object Assinante = new object();
        private static readonly List<string> alertas = new List<string>();
        private static bool iniciada;

        /// <summary>Each alert shown, as "title: message", the latest last.</summary>
        public static IReadOnlyList<string> Alertas => alertas;

        /// <summary>Starts the platform and the app, and lays the main page out on the tablet's screen.</summary>
        public static App IniciarApp()
        {
            Iniciar();
            alertas.Clear();
            Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopAllAsync();
            var app = new App();
            app.SendStart();
            Desenhar(app.MainPage);
            ((NavigationPage)app.MainPage).Pushed += (_, e) =>
            {
                Desenhar(e.Page);
                e.Page.SendAppearing();
            };
            return app;
        }

        /// <summary>
        /// Lays the page out on the screen, as its renderers would: every element of it is given
        /// to the platform first, since Xamarin.Forms lays out only what a platform holds.
        /// </summary>
        private static void Desenhar(Page pagina)
        {
            foreach (var elemento in Program.Descendentes(pagina).OfType<VisualElement>())
            {
                elemento.IsPlatformEnabled = true;
                elemento.FocusChangeRequested -= Focar;
                elemento.FocusChangeRequested += Focar;
            }

            pagina.Layout(new Rectangle(Point.Zero, Device.Info.ScaledScreenSize));
        }

        /// <summary>A focus request (Focus(), Unfocus()), answered as a renderer does: the element gets or loses the focus.</summary>
        private static void Focar(object elemento, VisualElement.FocusRequestArgs pedido)
        {
            ((IVisualElementController)elemento).SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, pedido.Focus);
            pedido.Result = true;
        }

        /// <summary>A tap on the view, as the platform sends it to each of its tap recognizers (an entry takes the focus); a disabled view takes none.</summary>
        public static void Tocar(Xamarin.Forms.View view)
        {
            if (!view.IsEnabled) return;
            if (view is Entry) view.Focus();
            foreach (var toque in view.GestureRecognizers.OfType<TapGestureRecognizer>().ToList())
            {
                toque.SendTapped(view);
            }
        }

        public static void Iniciar()
        {
            if (iniciada) return;
            iniciada = true;
            Device.PlatformServices = new Servicos();
            Device.Info = new Informacoes();
            DependencyService.Register<ISystemResourcesProvider, RecursosDoSistema>();
            Rg.Plugins.Popup.Services.PopupNavigation.Instance.Pushed += (_, e) => Desenhar(e.Page);
            MessagingCenter.Subscribe<Page, AlertArguments>(Assinante, Page.AlertSignalName, (pagina, alerta) =>
            {
                alertas.Add(alerta.Title + ": " + alerta.Message);
                alerta.SetResult(true);
            });
        }

        private sealed class Servicos : IPlatformServices
        {
            public bool IsInvokeRequired => false;

            public string RuntimePlatform => "Headless";

            public OSAppTheme RequestedTheme => OSAppTheme.Light;

            public void BeginInvokeOnMainThread(Action action) => action();

            public Ticker CreateTicker() => new Relogio();

            public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

            public string GetHash(string input) => GetMD5Hash(input);

            public string GetMD5Hash(string input)
            {
                using (var md5 = MD5.Create())
                {
                    return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(input))).Replace("-", "");
                }
            }

            public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => 14;

            public Color GetNamedColor(string name) => Color.Default;

            public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => throw new NotSupportedException();

            public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();

            public void OpenUriAction(Uri uri)
            {
            }

            public void StartTimer(TimeSpan interval, Func<bool> callback)
            {
                Timer timer = null;
                timer = new Timer(_ =>
                {
                    if (!callback()) timer.Dispose();
                }, null, interval, interval);
            }

            public void QuitApplication()
            {
            }

            public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint)
                => new SizeRequest(new Size(Math.Min(widthConstraint, 100), Math.Min(heightConstraint, 20)));
        }

        private sealed class Relogio : Ticker
        {
            protected override void EnableTimer()
            {
            }

            protected override void DisableTimer()
            {
            }
        }

        private sealed class Informacoes : DeviceInfo
        {
            public override Size PixelScreenSize => new Size(1280, 800);

            public override Size ScaledScreenSize => PixelScreenSize;

            public override double ScalingFactor => 1;
        }

        private sealed class RecursosDoSistema : ISystemResourcesProvider
        {
            public IResourceDictionary GetSystemResources() => new ResourceDictionary();
        }
    }
}
