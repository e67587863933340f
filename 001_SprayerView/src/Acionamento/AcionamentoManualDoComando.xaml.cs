using Sprayer.Core.ViewModel.Acionamento;
using Verion;
using Verion.Presentation.View;
using Verion.Presentation.View.UseCase;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Sprayer.View.Acionamento
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class AcionamentoManualDoComando : ContentPage, PresenterBase<AcionamentoManualDoComandoViewModel, Void, Void>
	{
		public AcionamentoManualDoComando(AcionamentoManualDoComandoViewModel acionamentoManualDoComandoViewModel)
		{
			BindingContext = ModeloApresentacao = acionamentoManualDoComandoViewModel;
			InitializeComponent();
		}

		public AcionamentoManualDoComandoViewModel ModeloApresentacao { get; }

		public void Dispose() { }

		public System.Threading.Tasks.Task<Void> RunAsync(Void input, PresentationExecutionContext context, System.Threading.CancellationToken cancellationToken = default) =>
			((PresentationModelBase<Void, Void>)ModeloApresentacao).RunAsync(input, context, cancellationToken);
	}
}
