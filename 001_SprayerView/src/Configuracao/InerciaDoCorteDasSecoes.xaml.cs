/*
 * Xamarin.Forms page that binds the view model it is given and hands each run straight to that
 * view model, passing navigation to its base page.
 */
using System.CodeDom.Compiler;
using Verion;
using Backend = Verion.Presentation.View.UseCase;
using Verion.Presentation.View.Layout.XamarinForms;
using Verion.Mathematics;
using Infrastructure = Verion.Presentation.View.Layout.XamarinForms;
using System.Threading.Tasks;
using System.Threading;
using Backend2 = Verion.Presentation.View;
using Verion.Presentation.View.UseCase;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Runtime.CompilerServices;
using Sprayer.Traducao;
using Sprayer.Core.ViewModel.Configuracao;

namespace Sprayer.View.Configuracao {
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class InerciaDoCorteDasSecoes:
			ContentPageComEntryEdit,
			PresenterBase<InerciaDoCorteDasSecoesViewModel, Void, Void>,
			Presenter<Void, Void> {

		public InerciaDoCorteDasSecoes(

				InerciaDoCorteDasSecoesViewModel inerciaDoCorteDasSecoesViewModel,
				Backend2.NavigationController navigationController): base(
						navigationController) {

			// The view model is set as binding context before InitializeComponent, so bindings
			// built from the XAML find their source at once.
			BindingContext = this.ModeloApresentacao = inerciaDoCorteDasSecoesViewModel;
			InitializeComponent ();
		}

		public InerciaDoCorteDasSecoesViewModel ModeloApresentacao { get; }

		public void Dispose() { }
		/// <summary>
		/// The page returns the view model's task unchanged, so its result, cancellation and any
		/// fault come from the view model alone.
		/// </summary>
		public Task<Void> RunAsync(Void input, Backend2.PresentationExecutionContext context, CancellationToken cancellationToken = default) {
			return ModeloApresentacao.RunAsync(input, context, cancellationToken);
		}
	}
}
