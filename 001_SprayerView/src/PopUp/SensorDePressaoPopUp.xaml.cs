/*
 * A pop-up page that uses the view model passed to its constructor as its binding context and
 * hands work and dismissal to it. RunAsync returns the view model's own task, and both the back
 * button and a tap outside the pop-up run the view model's BtnVoltar command before the base
 * handling.
 */
using Sprayer.Core.ViewModel.PopUp;
using System.Threading.Tasks;
using Verion;
using Verion.Presentation.View;
using Verion.Presentation.View.UseCase;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Sprayer.View.PopUp
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SensorDePressaoPopUp : PopUpPosicionavel,
        PresenterBase<SensorDePressaoPopUpViewModel, Void, Void>
    {
        private Frame componenteReferencia;

        public SensorDePressaoPopUp(SensorDePressaoPopUpViewModel sensorDePressaoPopUpViewModel)
        {
            // Set before InitializeComponent so the XAML bindings find the view model as soon as
            // they are created.
            BindingContext = ModeloApresentacao = sensorDePressaoPopUpViewModel;
            InitializeComponent();
        }

        public SensorDePressaoPopUpViewModel ModeloApresentacao { get; }

        public Task<Void> RunAsync(Void input, PresentationExecutionContext context, System.Threading.CancellationToken cancellationToken = default)
        {
            return ModeloApresentacao.RunAsync(input, context, cancellationToken);
        }

        protected override bool OnBackButtonPressed()
        {
            // Runs before the base call, so the command sees the back press before the default
            // handling.
            ModeloApresentacao.BtnVoltar.Execute(null);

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

        /// <summary>
        /// Explicit interface member that reports the page's own Title.
        /// </summary>
        string PresenterHandle.Title => base.Title;
    }
}
