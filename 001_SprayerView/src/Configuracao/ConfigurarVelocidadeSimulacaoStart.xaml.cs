/*
 * A page that binds to its view model and hands the presenter's RunAsync straight to it, so the
 * page itself holds no logic.
 */
using Sprayer.Core.ViewModel.Configuracao;
using Sprayer.View.PopUp;
using Sprayer.View.PopUp.Avisos;
using System;
using System.Threading;
using System.Threading.Tasks;
using Verion.Presentation.View;
using Verion.Presentation.View.UseCase;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Void = Verion.Void;

namespace Sprayer.View.Configuracao
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ConfigurarVelocidadeSimulacaoStart : ContentPageComEntryEdit, PresenterBase<ConfigurarVelocidadeSimulacaoStartViewModel, Void, Void>
	{
		public ConfigurarVelocidadeSimulacaoStart(
			ConfigurarVelocidadeSimulacaoStartViewModel configurarVelocidadeSimulacaoStartViewModel,
			AvisoVelocidade avisoVelocidade,
			NavigationController navigationController
			) : base(navigationController)
		{
			// One instance serves as both the binding source and the presenter model. It is
			// assigned before InitializeComponent so the XAML bindings resolve against it as soon
			// as they are created.
			BindingContext = ModeloApresentacao = configurarVelocidadeSimulacaoStartViewModel;

			InitializeComponent();
		}

		public ConfigurarVelocidadeSimulacaoStartViewModel ModeloApresentacao { get; }

		public void Dispose() { }

		/// <summary>
		/// The task completes when the view model's run completes. Input, context and token pass
		/// through unchanged.
		/// </summary>
		public Task<Void> RunAsync(Void input, PresentationExecutionContext context, CancellationToken cancellationToken = default)
			=> ModeloApresentacao.RunAsync(input, context, cancellationToken);
	}
}
