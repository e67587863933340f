// Stand-in for Rg.Plugins.Popup's PopupPage: a ContentPage shown above the navigation stack.
// No platform draws it; the popup stack below keeps which pop-ups are open.
using Rg.Plugins.Popup.Animations;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Pages
{
    public class PopupPage : ContentPage
    {
        public static readonly BindableProperty AnimationProperty =
            BindableProperty.Create(nameof(Animation), typeof(ScaleAnimation), typeof(PopupPage));

        public ScaleAnimation Animation
        {
            get => (ScaleAnimation)GetValue(AnimationProperty);
            set => SetValue(AnimationProperty, value);
        }

        /// <summary>What the platform calls when the user taps outside the pop-up's content.</summary>
        public bool SendBackgroundClick() => OnBackgroundClicked();

        /// <summary>The page decides what a tap outside it does; by default nothing is closed.</summary>
        protected virtual bool OnBackgroundClicked() => false;
    }
}
