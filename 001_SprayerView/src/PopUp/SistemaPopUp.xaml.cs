/*
 * A popup view that binds to its view model, hands its run to that view model, and routes the
 * hardware back button and background taps through the view model's BtnVoltar command.
 */
using Sprayer.Core.ViewModel.PopUp;
using Verion;
using Verion.Presentation.View;
using Verion.Presentation.View.UseCase;
using Xamarin.Forms.Xaml;

namespace Sprayer.View.PopUp
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class SistemaPopUp : PopUpPosicionavel, PresenterBase<SistemaPopUpViewModel, Void, Void>
	{
		public SistemaPopUp(SistemaPopUpViewModel sistemaPopUpViewModel)
		{
			// Both are set before InitializeComponent, so the bindings the XAML creates already
			// find the view model.
			BindingContext = ModeloApresentacao = sistemaPopUpViewModel;

			InitializeComponent();
		}
		public SistemaPopUpViewModel ModeloApresentacao { get; }

		string PresenterHandle.Title => base.Title;

		public void Dispose()
		{
		}
		public System.Threading.Tasks.Task<Void> RunAsync(Void input, Verion.Presentation.View.PresentationExecutionContext context, System.Threading.CancellationToken cancellationToken = default)
		{
			// The popup's Void result comes straight from the view model's task, so the popup
			// completes when the view model does.
			return ModeloApresentacao.RunAsync(input, context, cancellationToken);
		}

		#region Navegação
		protected override bool OnBackButtonPressed()
		{
			// Back press and background tap both run the same command before the base handling, so
			// either way of dismissing goes through one path.
			ModeloApresentacao.BtnVoltar.Execute(null);

			return base.OnBackButtonPressed();
		}
		protected override bool OnBackgroundClicked()
		{
			ModeloApresentacao.BtnVoltar.Execute(null);

			return base.OnBackgroundClicked();
		}
		#endregion
	}
}
