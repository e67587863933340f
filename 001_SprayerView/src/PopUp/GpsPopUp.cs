/*
 * A Xamarin.Forms popup that presents a GPS view model and passes its behaviour on to it. RunAsync
 * hands the run to the view model. The hardware back button and a tap outside the popup both run
 * the view model's back command.
 */
using Sprayer.Core.ViewModel.PopUp;
using System.Threading;
using System.Threading.Tasks;
using Verion;
using Verion.Presentation.View;
using Verion.Presentation.View.UseCase;
using Xamarin.Forms.Xaml;

namespace Sprayer.View.PopUp
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GpsPopUp : PopUpPosicionavel, PresenterBase<GpsPopUpViewModel, Void, Void>, Presenter<Void, Void>, System.IDisposable
    {
        public GpsPopUp(GpsPopUpViewModel gpsPopUpViewModel)
        {
            // The view model is set as binding context before InitializeComponent, so the XAML
            // bindings resolve against it as they are built.
            BindingContext = ModeloApresentacao = gpsPopUpViewModel;
            InitializeComponent();
        }

        public GpsPopUpViewModel ModeloApresentacao { get; }

        public Task<Void> RunAsync(Void input, PresentationExecutionContext context, CancellationToken cancellationToken = default)
            => ModeloApresentacao.RunAsync(input, context, cancellationToken);

        protected override bool OnBackButtonPressed()
        {
            // The back command runs first. The base result then decides whether the press is
            // consumed.
            ModeloApresentacao.BtnVoltar.Execute(null);
            return base.OnBackButtonPressed();
        }

        protected override bool OnBackgroundClicked()
        {
            ModeloApresentacao.BtnVoltar.Execute(null);
            return base.OnBackgroundClicked();
        }

        public void Dispose()
        { }
    }
}
