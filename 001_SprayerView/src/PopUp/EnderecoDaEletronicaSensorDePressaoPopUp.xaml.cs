/*
 * Wraps a popup page around a view model so the page can be run as a presenter. RunAsync passes
 * the whole run to that view model. A back press and a tap outside the popup both go through the
 * view model's BtnVoltar command before the base popup handles them.
 */
using Sprayer.Core;
using Sprayer.Core.ViewModel;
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
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EnderecoDaEletronicaSensorDePressaoPopUp : PopUpPosicionavel, PresenterBase<EnderecoDaEletronicaSensorDePressaoPopUpViewModel, Void, Void>
    {
        #region [ Construtores ]
        public EnderecoDaEletronicaSensorDePressaoPopUp(EnderecoDaEletronicaSensorDePressaoPopUpViewModel enderecoDaEletronicaSensorDePressaoPopUpViewModel) 
        {
            // Set before InitializeComponent; the XAML bindings reach ModeloApresentacao through an
            // x:Reference to this page, and a get-only property raises no change notice, so it
            // must hold its value before the bindings are built.
            this.BindingContext = ModeloApresentacao = enderecoDaEletronicaSensorDePressaoPopUpViewModel;
            InitializeComponent();
        }
        #endregion

        /// <summary>
        /// Get-only, so the view model passed to the constructor is the same object that both the
        /// bindings and RunAsync use for the whole life of the page.
        /// </summary>
        public EnderecoDaEletronicaSensorDePressaoPopUpViewModel ModeloApresentacao { get; }

        /// <summary>
        /// The returned task completes when the view model's own run completes, so a caller
        /// awaiting the page is really awaiting the view model.
        /// </summary>
        public Task<Void> RunAsync(Void input, PresentationExecutionContext context, CancellationToken cancellationToken = default)
            => ModeloApresentacao.RunAsync(input, context, cancellationToken);

        /// <summary>
        /// BtnVoltar runs with a null parameter before the base handler, and the base handler's
        /// result is what this method reports.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            ((ModeloApresentacao<Void, Void>)this.ModeloApresentacao).BtnVoltar.Execute(null);
            return base.OnBackButtonPressed();
        }

        /// <summary>
        /// Follows the same path as the back button, so both ways of closing reach the view model
        /// in the same way.
        /// </summary>
        protected override bool OnBackgroundClicked()
        {
            ((ModeloApresentacao<Void, Void>)this.ModeloApresentacao).BtnVoltar.Execute(null);
            return base.OnBackgroundClicked();
        }

        string PresenterHandle.Title => base.Title;

        public void Dispose()
        {
            
        }
    }
}
