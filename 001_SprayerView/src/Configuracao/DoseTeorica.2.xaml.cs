using System;
using Xamarin.Forms;
using Verion;
using Verion.Mathematics;
using Verion.Presentation.View.UseCase;
using Verion.Presentation.View.Components.XamarinForms;
using Sprayer.Model.Plataforma.Financeiro;
using Sprayer.Model.Equipamentos;
using Sprayer.Model;
using Sprayer.Core.ViewModel.Configuracao;
using Sprayer.Core.ViewModel;
using Verion.Presentation.View.Components.Presenter;
using Verion.Presentation.View.Layout.XamarinForms.Controls;
using Verion.Presentation.View.Components.Mapa;
using Verion.Presentation.View.Components.XamarinForms.Mapa.Shapefile;
using Verion.Presentation.View.Layout.XamarinForms;
using Verion.Exception;

namespace Sprayer.View.Configuracao
{
    public partial class DoseTeorica : ContentPageComEntryEdit, PresenterBase<DoseTeoricaViewModel, Verion.Void, Verion.Void>
    {
    }
}
