using Verion.Presentation.View;
using Xamarin.Forms;

namespace Sprayer.View
{
    /// <summary>A screen page; it is built with the navigation that shows it, and needs nothing from it.</summary>
    public class ContentPageComEntryEdit : ContentPage
    {
        public ContentPageComEntryEdit()
        {
        }

        public ContentPageComEntryEdit(NavigationController navigationController)
        {
        }
    }
}
