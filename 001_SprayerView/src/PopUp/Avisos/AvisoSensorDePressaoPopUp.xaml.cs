/*
 * Presents a popup page bound to its view model, passes RunAsync straight to that model, and sends
 * both back-button and background-tap dismissals through the model's BtnVoltar command before the
 * base handling.
 */
using Sprayer.Core.ViewModel.PopUp.Avisos;
using System.Threading.Tasks;
using System.Threading;
using System;
using Verion.Presentation.View;
using Void = Verion.Void;
using Verion.Presentation.View.UseCase;
using Xamarin.Forms.Xaml;
using Rg.Plugins.Popup.Pages;


namespace Sprayer.View.PopUp.Avisos
{

	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class AvisoSensorDePressaoPopUp : PopupPage,
		PresenterBase<AvisoSensorDePressaoPopUpViewModel, Void, Void>
	{
		public AvisoSensorDePressaoPopUp(AvisoSensorDePressaoPopUpViewModel avisoSensorDePressaoPopUpViewModel)
		{
			// The model is set before InitializeComponent so bindings built from the XAML resolve
			// against it.
			BindingContext = ModeloApresentacao = avisoSensorDePressaoPopUpViewModel;
			this.InitializeComponent();
		}

		public AvisoSensorDePressaoPopUpViewModel ModeloApresentacao { get; }

		public void Dispose()
		{
		}

		public Task<Void> RunAsync(Void input, PresentationExecutionContext context, CancellationToken cancellationToken = default)
		{
			// The page adds nothing; its result is the model's.
			return ModeloApresentacao.RunAsync(input, context, cancellationToken);
		}

		protected override bool OnBackButtonPressed()
		{
			// The command gets a null parameter, and the base return value still decides whether
			// the popup closes.
			ModeloApresentacao.BtnVoltar.Execute(null);
			return base.OnBackButtonPressed();
		}
		protected override bool OnBackgroundClicked()
		{
			ModeloApresentacao.BtnVoltar.Execute(null);
			return base.OnBackgroundClicked();
		}

	}
}
