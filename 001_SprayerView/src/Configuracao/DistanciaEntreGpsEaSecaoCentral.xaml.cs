/*
 * Xamarin.Forms page for configuring the distance between the GPS and the central section. It uses
 * one view model both as its XAML binding context and as the presenter model, and hands the
 * presenter's run over to that model.
 */
using System.Threading;
using System.Threading.Tasks;
using Verion;
using Verion.Presentation.View.UseCase;
using Verion.Presentation.View;
using Verion.Presentation.View.Layout.XamarinForms;
using Sprayer.Core.ViewModel.Configuracao;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Sprayer.View.Configuracao
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DistanciaEntreGpsEaSecaoCentral : ContentPageComEntryEdit, PresenterBase<DistanciaEntreGpsEaSecaoCentralViewModel, Void, Void>
    {
        public DistanciaEntreGpsEaSecaoCentral(DistanciaEntreGpsEaSecaoCentralViewModel distanciaEntreGpsEaSecaoCentralViewModel, NavigationController navigationController) : base(navigationController)
        {
            // The context is set before InitializeComponent so the XAML bindings resolve against
            // the view model as soon as they are created.
            BindingContext = ModeloApresentacao = distanciaEntreGpsEaSecaoCentralViewModel;
            InitializeComponent();
        }

        public DistanciaEntreGpsEaSecaoCentralViewModel ModeloApresentacao { get; }

        /// <summary>
        /// Explicit implementation that gives PresenterHandle the page's own Title.
        /// </summary>
        string PresenterHandle.Title => base.Title;

        public void Dispose()
        {

        }

        /// <summary>
        /// The page adds no logic here: its result is whatever the view model's RunAsync returns
        /// for the same input, context and token.
        /// </summary>
        public Task<Void> RunAsync(Void input, PresentationExecutionContext context, CancellationToken cancellationToken = default)
            => ((PresentationModelBase<Void, Void>)ModeloApresentacao).RunAsync(input, context, cancellationToken);
    }

}
