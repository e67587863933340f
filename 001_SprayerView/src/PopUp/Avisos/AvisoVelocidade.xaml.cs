/*
 * Shows a speed warning popup that passes its run and dismissal to the view model it is given. The
 * hardware back button and a tap outside the popup both run the view model's back command before
 * the base popup behavior.
 */
using System.Threading;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;
using Sprayer.Core.ViewModel.PopUp.Avisos;
using Verion;
using Verion.Presentation.View;
using Verion.Presentation.View.UseCase;
using Xamarin.Forms.Xaml;

namespace Sprayer.View.PopUp.Avisos
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AvisoVelocidade : PopupPage, PresenterBase<AvisoVelocidadeViewModel, Void, Void>
    {
        public AvisoVelocidade(AvisoVelocidadeViewModel avisoVelocidadeViewModel)
        {
            // The binding context is set before InitializeComponent, so the XAML bindings find the
            // view model as soon as they are created.
            BindingContext = ModeloApresentacao = avisoVelocidadeViewModel;
            InitializeComponent();
        }

        public AvisoVelocidadeViewModel ModeloApresentacao { get; }

        public void Dispose()
        {
        }

        public Task<Void> RunAsync(Void input, PresentationExecutionContext context, CancellationToken cancellationToken = default)
        {
            // The page's result is the view model's own task.
            return this.ModeloApresentacao.RunAsync(input, context, cancellationToken);
        }

        protected override bool OnBackButtonPressed()
        {
            // The command runs with a null parameter, and the base class still decides the return
            // value.
            this.ModeloApresentacao.BtnVoltar.Execute(null);

            return base.OnBackButtonPressed();
        }

        protected override bool OnBackgroundClicked()
        {
            this.ModeloApresentacao.BtnVoltar.Execute(null);

            return base.OnBackgroundClicked();
        }
    }
}
