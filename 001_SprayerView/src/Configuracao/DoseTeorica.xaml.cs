/*
 * A page that binds to a DoseTeoricaViewModel, forwards its presentation run to that view model,
 * and lets the user load a shapefile into an on-page map control, then zoom or recenter it.
 * Loading picks a .shp geometry file and then a .dbf attribute file, parses both together, and
 * shows the result.
 */
using System.Runtime.CompilerServices;
using Verion;
using Verion.Mathematics.Infrastructure.Shapefile;
using Verion.Mathematics.Infrastructure.Shapefile.DBase;
using Verion.Presentation.View;
using Verion.Presentation.View.Components.XamarinForms;
using Verion.Presentation.View.UseCase;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Sprayer.Core.ViewModel.Configuracao;
using System;
using System.Threading.Tasks;
using Void = Verion.Void;

#pragma warning disable 1591

namespace Sprayer.View.Configuracao
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DoseTeorica : ContentPageComEntryEdit, IDisposable, PresenterBase<DoseTeoricaViewModel, Void, Void>
    {
        public DoseTeorica(DoseTeoricaViewModel viewModel, NavigationController navigationController) : base(navigationController)
        {
            // The view model is assigned before InitializeComponent, so the bindings that the XAML
            // creates already see it.
            BindingContext = ModeloApresentacao = viewModel;
            InitializeComponent();
        }

        public DoseTeoricaViewModel ModeloApresentacao { get; }

        public void Dispose() { }

        /// <summary>
        /// The explicit cast throws InvalidCastException if the view model does not derive from
        /// PresentationModelBase&lt;Void, Void&gt;.
        /// </summary>
        public Task<Void> RunAsync(Void input, PresentationExecutionContext context, System.Threading.CancellationToken cancellationToken = default) =>
            ((PresentationModelBase<Void, Void>)ModeloApresentacao).RunAsync(input, context, cancellationToken);

        private async void ImportarShape(object sender, EventArgs e)
        {
            // The map is cleared before picking, so cancelling either picker leaves it empty.
            ShapeUIDoseTeorica.Clear();

            var resultShape = await Verion.TaskExtensions.WithSync(FilePicker.PickAsync(new PickOptions
            {
                PickerTitle = "Selecione um Arquivo .shp"
            }));

            var resultAttributes = await Verion.TaskExtensions.WithSync(FilePicker.PickAsync(new PickOptions
            {
                PickerTitle = "Selecione um Arquivo .dbf"
            }));

            // A cancelled picker returns null, so both files must be chosen or nothing is loaded.
            if (resultShape != null && resultAttributes != null)
            {
                // Both streams stay open until this block ends, after parsing and loading are
                // done.
                using var streamShape = await Verion.TaskExtensions.WithSync(resultShape.OpenReadAsync());
                using var streamAttributes = await Verion.TaskExtensions.WithSync(resultAttributes.OpenReadAsync());
                var shapeMap = ShapefileParser.ReadShapeFile(streamShape, streamAttributes, out var dbfReadSession);

                ShapeUIDoseTeorica.LoadShapefile(shapeMap);
                ShapeUIDoseTeorica.Centralize();
            }
        }

        private void ZoomIn(object sender, EventArgs e) => ShapeUIDoseTeorica.ZoomIn();
        private void ZoomOut(object sender, EventArgs e) => ShapeUIDoseTeorica.ZoomOut();
        private void Centralize(object sender, EventArgs e) => ShapeUIDoseTeorica.Centralize();
    }
}
