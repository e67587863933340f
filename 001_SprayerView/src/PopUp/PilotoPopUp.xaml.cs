/*
 * Popup page that shows a PilotoPopUpViewModel and hands presenter runs to it. Both the hardware
 * back button and a tap outside the popup run the view model's BtnVoltar command before the base
 * handling.
 */
using Rg.Plugins.Popup.Pages;
using Sprayer.Core.ViewModel.PopUp;
using Verion;
using Verion.Presentation.View;
using Verion.Presentation.View.UseCase;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Sprayer.View.PopUp
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PilotoPopUp : PopUpPosicionavel, PresenterBase<PilotoPopUpViewModel, Void, Void>, System.IDisposable, PresenterHandle
    {
        public PilotoPopUpViewModel ModeloApresentacao { get; }
        
        public PilotoPopUp(PilotoPopUpViewModel pilotoPopUpViewModel)
        {
            // Set before InitializeComponent so the bindings created while the XAML loads already
            // see the view model.
            BindingContext = ModeloApresentacao = pilotoPopUpViewModel;
            InitializeComponent();
        }

        string PresenterHandle.Title => base.Title;

        public System.Threading.Tasks.Task<Void> RunAsync(Void input,
                                                          PresentationExecutionContext context,
                                                          System.Threading.CancellationToken cancellationToken = default)
        {
            // The page adds no logic of its own, so the returned task completes when the view
            // model's run does.
            return ModeloApresentacao.RunAsync(input, context, cancellationToken);
        }

        protected override bool OnBackButtonPressed()
        {
            ModeloApresentacao.BtnVoltar.Execute(null);
            // The command runs first, and the base result still decides whether the back press is
            // consumed.
            return base.OnBackButtonPressed();
        }

        protected override bool OnBackgroundClicked()
        {
            ModeloApresentacao.BtnVoltar.Execute(null);
            return base.OnBackgroundClicked();
        }

        public void Dispose()
        {
        }
    }
}
