/*
 * Shows a positionable pop-up bound to its view model and hands all work to it: RunAsync returns
 * the view model's own task, and both the back button and a background tap run the view model's
 * BtnVoltar command before the base handling.
 */
using Sprayer.Core.ViewModel;
using Sprayer.Core.ViewModel.PopUp;
using System.Threading.Tasks;
using System.Threading;
using Verion.Presentation.View;
using Verion.Presentation.View.UseCase;
using Verion;

namespace Sprayer.View.PopUp
{
    public partial class RoverPopUp : PopUpPosicionavel, PresenterBase<RoverPopUpViewModel, Void, Void>
    {
        public RoverPopUp(RoverPopUpViewModel roverPopUpViewModel)
        {
            // The view model is set as binding context before InitializeComponent, so bindings
            // built from the XAML resolve against it at once.
            BindingContext = ModeloApresentacao = roverPopUpViewModel;
            InitializeComponent();
        }

        public RoverPopUpViewModel ModeloApresentacao { get; }

        public Task<Void> RunAsync(Void input, PresentationExecutionContext context, CancellationToken cancellationToken = new CancellationToken())
        {
            return ModeloApresentacao.RunAsync(input, context, cancellationToken);
        }

        protected override bool OnBackButtonPressed()
        {
            // The command runs first, then the base result is returned unchanged.
            ModeloApresentacao.BtnVoltar.Execute(null);
            return base.OnBackButtonPressed();
        }

        protected override bool OnBackgroundClicked()
        {
            ModeloApresentacao.BtnVoltar.Execute(null);
            return base.OnBackgroundClicked();
        }

        /// <summary>
        /// Nothing is released here, and the view model is not disposed by this view.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
