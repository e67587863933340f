/*
 * Exposes the page's own title to code that holds the page as a PresenterHandle, as a read-only
 * pass-through.
 */
namespace Sprayer.View.Configuracao
{
    using Sprayer.Core.ViewModel.Configuracao;
    using Verion.Presentation.View;
    using Verion.Presentation.View.UseCase;
    /// <summary>
    /// Tela da configuração de largura das seções.
    /// </summary>
    public partial class LarguraDasSecoes :
        ContentPageComEntryEdit,
        PresenterBase<LarguraDasSecoesViewModel, Verion.Void, Verion.Void>,
        Presenter<Verion.Void, Verion.Void>,
        PresenterHandle
    {
        /// <summary>
        /// An explicit implementation is reachable only through a PresenterHandle reference, so it
        /// leaves the page's normal Title untouched.
        /// </summary>
        string PresenterHandle.Title
        {
            get => base.Title;
        }
    }
}
