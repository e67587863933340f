/*
 * Marks this page as a presenter over ConfigurarProdutoViewModel, with Verion.Void for the other
 * two type arguments, and gives that presenter its title.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Sprayer.Core.ViewModel.Configuracao;
using Verion.Presentation.View;
using Verion.Presentation.View.UseCase;
using Verion;
using Verion.Presentation.View.Components.XamarinForms;
using Verion.Mathematics.Infrastructure;

namespace Sprayer.View.Configuracao
{
	public partial class ConfigurarProduto : ContentPageComEntryEdit,
        PresenterBase<ConfigurarProdutoViewModel, Verion.Void, Verion.Void>
	{
        /// <summary>
        /// Explicit interface member: callers reading the title through PresenterHandle get the
        /// page's own Title from the base class.
        /// </summary>
        string PresenterHandle.Title => base.Title;
    }
}
