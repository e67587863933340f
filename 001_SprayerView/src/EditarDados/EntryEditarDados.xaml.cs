using System.Threading.Tasks;
using Sprayer.Core.ViewModel.EditarDados;
using Sprayer.Traducao;
using Verion.Presentation.View;
using Verion.Presentation.View.Layout.XamarinForms;
using Verion.Presentation.View.UseCase;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Sprayer.View.EditarDados
{
    /// <summary>
    /// Página com campo de entrada de um valor
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EntryEditarDados : ContentPage, PresenterBase<EntryEditarDadosViewModel<object, object>, object, object>, PresenterHandle
    {
        /// <summary>
        /// Padrão EnumNumOuTexto, define se o campo apresentará entrada de texto ou valor
        /// </summary>
        public EntryEditarDados(EntryEditarDadosViewModel<object, object> entryEditarDadosViewModel, string titulo, EnumNumOuTexto numOuTexto)
        {
            // Titulo and NumOuTexto are set before InitializeComponent so the header text and the
            // template choice, both bound through x:Reference to this page, read their values on
            // the first binding.
            Titulo = titulo;
            NumOuTexto = numOuTexto;
            // The view model also becomes the BindingContext, though the XAML bindings reach it
            // through ModeloApresentacao by reference.
            BindingContext = ModeloApresentacao = entryEditarDadosViewModel;
            InitializeComponent();
        }

        /// <summary>
        /// ModeloApresentacao relacionado à página
        /// </summary>
        public EntryEditarDadosViewModel<object, object> ModeloApresentacao { get; }

        /// <summary>
        /// propriedade indicando se o campo é numérico ou de texto  - para seleção do template
        /// </summary>
        public EnumNumOuTexto NumOuTexto { get; set; }

        /// <summary>
        /// Título da edição de configuração
        /// </summary>
        public string Titulo { get; set; }

        /// <summary>
        /// Título da página
        /// </summary>
        string PresenterHandle.Title => base.Title;

        /// <summary>
        /// Implementação da classe PresenterHandle para que NavigationController possa criar EntryEditarDados
        /// </summary>
        public static EntryEditarDados Factory(NavigationController navigationController, string titulo, EnumNumOuTexto numOuTexto)
        {
            return new EntryEditarDados(new EntryEditarDadosViewModel<object, object>(navigationController), titulo, numOuTexto);
        }

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose() { }

        /// <summary>
        /// RunAsync
        /// </summary>
        public Task<object> RunAsync(object input, PresentationExecutionContext context, System.Threading.CancellationToken cancellationToken = default)
        {
            // The page adds nothing to the run; its result is whatever the view model's RunAsync
            // returns.
            return ModeloApresentacao.RunAsync(input, context, cancellationToken);
        }

        /// <summary>
        /// Rotina de pós-inicialização para que o foco com a caixa de texto
        /// </summary>
        protected override void OnAppearing()
        {
            // Walks presenter → first child → its first logical child, expecting the Entry from
            // the selected template to sit there. The ?. only covers nulls; an empty Children or
            // LogicalChildren throws instead of skipping the focus.
            var entryContentView = entryContentPresenter?.Children[0]?.LogicalChildren[0];
            var entry = entryContentView as Entry;
            // Runs before base.OnAppearing, so the focus request comes before the base appearing
            // handling.
            entry?.Focus();  // Foca na caixa de texto a ser editada
            base.OnAppearing();
        }
    }
}
