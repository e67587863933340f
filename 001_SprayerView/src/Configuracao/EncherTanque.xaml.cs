using Sprayer.Core.ViewModel.Configuracao;
using System;
using System.Threading;
using System.Threading.Tasks;
using Verion.Presentation.View;
using Verion.Presentation.View.UseCase;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static System.String;
namespace Sprayer.View.Configuracao
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class EncherTanque :  ContentPageComEntryEdit, PresenterBase<EncherTanqueViewModel, Verion.Void, Verion.Void>
	{
		public EncherTanque(Sprayer.Core.ViewModel.Configuracao.EncherTanqueViewModel encherTanqueViewModel, NavigationController navigationController) : base(navigationController)
		{
			// XAML bindings reference this page by x:Name and read ModeloApresentacao, while
			// BindingContext also points at the same view model; both must be set here, before
			// InitializeComponent, so the bindings resolve.
			BindingContext = ModeloApresentacao = encherTanqueViewModel;
			InitializeComponent ();
		}

		public Core.ViewModel.Configuracao.EncherTanqueViewModel ModeloApresentacao { get; }

		/// <summary>
		/// Empty because the page holds nothing of its own to release.
		/// </summary>
		public void Dispose()
		{
		}

		/// <summary>
		/// The page only forwards to its view model, so the fill workflow, its cancellation and its
		/// result are all decided there.
		/// </summary>
		public Task<Verion.Void> RunAsync(Verion.Void input, Verion.Presentation.View.PresentationExecutionContext context, CancellationToken cancellationToken = default)
		{
			return ModeloApresentacao.RunAsync(input, context, cancellationToken);
		}

	}
}
