/*
 * Implements a Xamarin.Forms page that presents a view model through the PresenterBase contract.
 * The constructor receives the view model and four popups, makes the view model the binding
 * context, loads the XAML, and then anchors each popup to one named frame on the page. Running the
 * presenter passes the input, context and cancellation token straight to the view model's RunAsync
 * and returns its task.
 */
using Sprayer.Core.ViewModel.Informacao;
using Sprayer.View.PopUp;
using System;
using System.Threading;
using System.Threading.Tasks;
using Verion;
using Verion.Presentation.View;
using Verion.Presentation.View.UseCase;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Void = Verion.Void;


namespace Sprayer.View.Informacao
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EnderecoDaEletronica : ContentPage, PresenterBase<EnderecoDaEletronicaViewModel, Void, Void>
    {
        #region Campos

        #endregion

        #region Construtores
        public EnderecoDaEletronica(EnderecoDaEletronicaAtuadorDaSecaoPopUp enderecoDaEletronicaAtuadorDaSecaoPopUp,
            EnderecoDaEletronicaComandoPopUp enderecoDaEletronicaComandoPopUp,
            EnderecoDaEletronicaCorteDasSecoesPopUp enderecoDaEletronicaCorteDasSecoesPopUp,
            EnderecoDaEletronicaSensorDePressaoPopUp enderecoDaEletronicaSensorDePressaoPopUp, 
            EnderecoDaEletronicaViewModel enderecoDaEletronicaViewModel)
        {
            // The view model is set before InitializeComponent so the XAML bindings created there
            // resolve against it; ModeloApresentacao is get-only, so this constructor is its only
            // point of assignment.
            BindingContext = ModeloApresentacao = enderecoDaEletronicaViewModel;
            // Must precede the AtualizarPosicao calls, because it assigns the named frames they
            // receive; called earlier, those frames would still be null.
            InitializeComponent();

            // Atualiza a posição dos popups
            enderecoDaEletronicaAtuadorDaSecaoPopUp.AtualizarPosicao(FrameAtuadores);
            enderecoDaEletronicaComandoPopUp.AtualizarPosicao(FrameComando);
            enderecoDaEletronicaCorteDasSecoesPopUp.AtualizarPosicao(FrameSecoes);
            enderecoDaEletronicaSensorDePressaoPopUp.AtualizarPosicao(FrameSensores);
        }
        #endregion

        #region Propriedades

        #endregion

        #region Ações de Tela
        private void TapProdutoEnderecoEletronica(object sender, EventArgs e)
        {
        }

        #endregion

        #region Métodos

        #endregion

        #region Implementação de PresenterBase
        /// <summary>
        /// Modelo de apresentação.
        /// </summary>
        public EnderecoDaEletronicaViewModel ModeloApresentacao { get; }

        /// <summary>
        /// Releases nothing: the page keeps no disposable state of its own and does not dispose the
        /// view model or the popups.
        /// </summary>
        public void Dispose() { }

        /// <inheritdoc />
        public Task<Void> RunAsync(Void input, PresentationExecutionContext context,
            CancellationToken cancellationToken = default) =>
            ModeloApresentacao.RunAsync(input, context, cancellationToken);
        #endregion
    }
}
