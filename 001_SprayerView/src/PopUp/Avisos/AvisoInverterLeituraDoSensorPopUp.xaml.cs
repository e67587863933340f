/*
 * Popup page that delegates its run to the view model it is built with, which also serves as its
 * binding context. Each size allocation repositions it against a reference frame, and a back press
 * or background tap runs the view model's back command before the default handling.
 */
#pragma warning disable 1591

namespace Sprayer.View.PopUp.Avisos
{
	using System.Threading;
	using System.Threading.Tasks;
	using Rg.Plugins.Popup.Pages;
	using Sprayer.Core.ViewModel.PopUp.Avisos;
	using Verion;
	using Verion.Presentation.View;
	using Verion.Presentation.View.UseCase;
	using Xamarin.Forms;
	using Xamarin.Forms.Xaml;

	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class AvisoInverterLeituraDoSensorPopUp : PopupPage, PresenterBase<AvisoInverterLeituraDoSensorPopUpViewModel, Void, Void>
	{
		/// <summary>
		/// Starts as an empty Frame, so positioning has a non-null reference until AtualizarPosicao
		/// supplies one.
		/// </summary>
		private Frame componenteReferencia;

		public AvisoInverterLeituraDoSensorPopUp(AvisoInverterLeituraDoSensorPopUpViewModel avisoInverterLeituraDoSensorViewModel)
		{
			BindingContext = ModeloApresentacao = avisoInverterLeituraDoSensorViewModel;
			componenteReferencia = new Frame();
			InitializeComponent();
		}

		public AvisoInverterLeituraDoSensorPopUpViewModel ModeloApresentacao { get; }

		public void AtualizarPosicao(Frame componenteReferencia)
		{
			// Takes effect only at the next size allocation.
			this.componenteReferencia = componenteReferencia;
		}

		public void Dispose()
		{}

		public Task<Void> RunAsync(Void input, PresentationExecutionContext context, CancellationToken cancellationToken = default(CancellationToken))
		{
			return ModeloApresentacao.RunAsync(input, context, cancellationToken);
		}

		protected override void OnSizeAllocated(double width, double height)
		{
			base.OnSizeAllocated(width, height);
			// Runs after base layout, so the new size is already applied.
			PosicionamentoPopUp.Posicionar(this, componenteReferencia);
		}

		protected override bool OnBackButtonPressed()
		{
			ModeloApresentacao.BtnVoltar.Execute(null);
			return base.OnBackButtonPressed();
		}

		protected override bool OnBackgroundClicked()
		{
			ModeloApresentacao.BtnVoltar.Execute(null);
			return base.OnBackgroundClicked();
		}

		/// <summary>
		/// Explicit interface member that exposes the page's own Title.
		/// </summary>
		string PresenterHandle.Title => base.Title;
	}
}
