using Rg.Plugins.Popup.Pages;
using Sprayer.Core.ViewModel.PopUp;
using System;
using System.Threading;
using System.Threading.Tasks;
using Verion;
using Verion.Presentation.View;
using Verion.Presentation.View.UseCase;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Void = Verion.Void;

namespace Sprayer.View.PopUp
{
    /// <summary>
    /// Essa classe é responsável pela tela de Layout Popup
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EnderecoDaEletronicaCorteDasSecoesPopUp : PopUpPosicionavel, PresenterBase<EnderecoDaEletronicaCorteDasSecoesPopUpViewModel, Void, Void>
    {
        #region -> Variáveis Globais e Estáticas

        #endregion
        #region -> Propriedades

        /// <summary>
        /// Retorna Tela/Modelo de apresentação
        /// </summary>
        public EnderecoDaEletronicaCorteDasSecoesPopUpViewModel ModeloApresentacao { get; }

        #endregion
        #region -> Construtores

        /// <summary>
        /// Construtora modelo de apresentação
        /// </summary>
        public EnderecoDaEletronicaCorteDasSecoesPopUp(EnderecoDaEletronicaCorteDasSecoesPopUpViewModel enderecoDaEletronicaCorteDasSecoesPopUpViewModel)
        {
            // The view model is set as BindingContext before InitializeComponent so the XAML
            // bindings resolve against it when the markup loads; the XAML also binds through
            // x:Reference to ModeloApresentacao, which must already be assigned.
            BindingContext = ModeloApresentacao = enderecoDaEletronicaCorteDasSecoesPopUpViewModel;
            InitializeComponent();
        }

        #endregion
        #region -> Métodos

        /// <summary>
        /// Solicita que essa tela seja apresentada.
        /// </summary>
        /// <param name="input">Entrada da apresentação.</param>
        /// <param name="context">Contexto da apresentação.</param>
        /// <param name="cancellationToken">Permite que a apresentação da tela seja cancelada.</param>
        /// <returns>Tarefa que completa quando essa tela não for mais necessária.</returns>
        public Task<Void> RunAsync(Void input, PresentationExecutionContext context, CancellationToken cancellationToken = default) =>
            ModeloApresentacao.RunAsync(input, context, cancellationToken);
        
        /// <summary>
        /// Método responsável por executar comando no device físico que o usuário pressionou hardware button.
        /// </summary>
        /// <returns>Resultado da implementação base.</returns>
        protected override bool OnBackButtonPressed()
        {
            // The return command runs before the base handler, so the view model gets the chance
            // to finish its RunAsync task whenever the hardware back button closes the popup.
            ModeloApresentacao.BtnVoltar.Execute(null);
            return base.OnBackButtonPressed();
        }

        /// <summary>
        /// Método responsável por executar comando no device físico que o usuário que o fundo foi clicado.
        /// </summary>
        /// <returns>Resultado da implementação base.</returns>
        protected override bool OnBackgroundClicked()
        {
            // A tap outside the frame takes the same path as the back button, so both ways of
            // leaving run BtnVoltar exactly once before the base behaviour decides whether to
            // close.
            ModeloApresentacao.BtnVoltar.Execute(null);
            return base.OnBackgroundClicked();
        }
        
        /// <summary>
        /// Não há recursos a liberar.
        /// </summary>
        public void Dispose() { }

        #endregion
    }
}
