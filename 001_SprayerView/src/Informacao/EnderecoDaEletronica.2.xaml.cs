/*
 * Xamarin.Forms page that acts as the presenter for EnderecoDaEletronicaViewModel, with
 * Verion.Void as its other two type arguments.
 */
using System;
using Verion.Presentation.View.UseCase;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Sprayer.Core.ViewModel.Informacao;

namespace Sprayer.View.Informacao
{
    public partial class EnderecoDaEletronica : ContentPage, PresenterBase<EnderecoDaEletronicaViewModel, Verion.Void, Verion.Void>
    {
        /// <summary>
        /// InitializeComponent loads the page's XAML layout.
        /// </summary>
        public EnderecoDaEletronica() => InitializeComponent();
    }
}
