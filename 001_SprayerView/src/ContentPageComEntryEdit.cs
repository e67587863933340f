using Verion.Presentation.View;
using Xamarin.Forms;

namespace Sprayer.View
{
    /// <summary>A screen page that keeps the navigation that shows it.</summary>
    public class ContentPageComEntryEdit : ContentPage
    {
        private readonly NavigationController navigationController;

        public ContentPageComEntryEdit()
        {
        }

        public ContentPageComEntryEdit(NavigationController navigationController)
        {
            this.navigationController = navigationController;
        }
    }
}
