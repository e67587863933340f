namespace Sprayer.View.Informacao
{
    using System;
    using Sprayer.Core.ViewModel.Informacao;
    using Verion.Presentation.View;
    using Verion.Presentation.View.Layout.XamarinForms;
    using Verion.Presentation.View.Layout.XamarinForms.Controls.DataGrid;
    using Verion.Presentation.View.UseCase;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    public partial class EnderecoDaEletronica : ContentPage, PresenterBase<EnderecoDaEletronicaViewModel, Verion.Void, Verion.Void>, PresenterHandle
    {
    }
}
