using Rg.Plugins.Popup.Pages;
using Sprayer.Conversor;
using Sprayer.Core.ViewModel.PopUp;
using System.Threading;
using System.Threading.Tasks;
using Verion;
using Verion.Presentation.View;
using Verion.Presentation.View.UseCase;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Sprayer.View.PopUp
{
	/// <summary>
	/// Classe PopUp que representa a tela de seleção RTK
	/// </summary>
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class RTKPopUp : PopUpPosicionavel, PresenterBase<RTKPopUpViewModel, Void, Void>
	{
		public RTKPopUp (RTKPopUpViewModel rtkPopUpViewModel)
		{
            // Assign the view model before InitializeComponent so the XAML bindings that reach
            // ModeloApresentacao through the page reference find it already set. The property is
            // get-only, so this is the only place it can be assigned.
            BindingContext = ModeloApresentacao = rtkPopUpViewModel;
            InitializeComponent();
        }
        /// <summary>
        /// Propriedade que representa o modelo de apresentação da tela
        /// </summary>
        public RTKPopUpViewModel ModeloApresentacao { get; }

        /// <summary>
        /// Título da tela
        /// </summary>
        string PresenterHandle.Title => base.Title;

        /// <summary>
        /// Método que executa o modelo de apresentação da tela
        /// </summary>
        public Task<Void> RunAsync(Void input, PresentationExecutionContext context, CancellationToken cancellationToken = default) =>
            ModeloApresentacao.RunAsync(input, context, cancellationToken);

        /// <summary>
        /// Método acionado quando o usuario clicar na tela do celular para voltar
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            // Run the view model's back action first. The base result then decides whether the
            // back press is consumed.
            ModeloApresentacao.BtnVoltar.Execute(null);
            return base.OnBackButtonPressed();
        }

        /// <summary>
        /// Método que fecha a tela ao clicar ao redor da tela
        /// </summary>
        protected override bool OnBackgroundClicked()
        {
            // A tap outside the popup runs the same back action as the back button. The base
            // return value still decides whether the popup closes.
            ModeloApresentacao.BtnVoltar.Execute(null);
            return base.OnBackgroundClicked();
        }

        /// <summary>
        /// Método que é acionado durante a destruição da tela
        /// </summary>
        public void Dispose()
        {
        }
    }
}
