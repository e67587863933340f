/*
 * A Xamarin.Forms page that presents section configuration through the view model it is given. The
 * page's Title serves as the presenter title, and running the page hands input, context and
 * cancellation straight to that view model.
 */
using System.Threading;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Extensions;
using Sprayer.Core.ViewModel.Configuracao;
using Verion;
using Verion.Presentation.View;
using Verion.Presentation.View.UseCase;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Sprayer.View.Configuracao
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ConfigurarSecoes : ContentPage, PresenterBase<ConfigurarSecoesViewModel, Void, Void>
	{
		public ConfigurarSecoesViewModel ModeloApresentacao { get; }


		public ConfigurarSecoes (ConfigurarSecoesViewModel configurarSecoesViewModel)
		{
			// The binding context is set before InitializeComponent, so the XAML bindings resolve
			// against the view model as the page is built.
			BindingContext = ModeloApresentacao = configurarSecoesViewModel;
			InitializeComponent ();
		}


		#region BaseContract

		string PresenterHandle.Title => Title;


		public void Dispose ()
		{

		}


		public Task<Void> RunAsync (Void input, PresentationExecutionContext context, CancellationToken cancellationToken = default)
		{
			// The returned task, and so its completion, comes entirely from the view model.
			return ModeloApresentacao.RunAsync (input, context, cancellationToken);
		}

		#endregion
	}
}
