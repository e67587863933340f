/*
 * A Xamarin.Forms page that takes a RootViewModel, pops the modal page when the view model raises
 * Close, attaches the view model's logical children to the page, and binds the page to TitlePath
 * and BackgroundPath from its binding context. When either bound string changes, the change
 * callback passes it through the view model's SomethingMethod and assigns the result to Title or
 * BackgroundImageSource. Dispose only sets a flag, and the two Internal hooks return null or the
 * given binding.
 */
using System;
using System.Collections.Generic;
using Sprayer.Core.ViewModel;
using Verion;
using Verion.Presentation.View;
using Verion.Presentation.View.UseCase;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Void = Verion.Void;

namespace Sprayer.View {
    /// <summary>
    /// Root View
    ///   RootViewModel
    /// </summary>
    [XamlCompilation( XamlCompilationOptions.Compile )]
    public partial class Root : ContentPage, PresenterBase<RootViewModel, Void, Void>, Presenter<Void, Void>, LifecycleStep<Void, Void>, IDisposable, PresenterHandle {
        static readonly          string    TagStatic         = $"Sprayer.{nameof( Root )}";
        readonly                 string    Tag               = $"Sprayer.{nameof( Root )}";

        /// <summary>
        /// Read once in the constructor when the binding is created, so changing it afterwards does
        /// not alter the existing binding.
        /// </summary>
        protected                BindingMode   _TitleLevel       = BindingMode.OneWay;
        protected                BindingMode   _BackgroundLevel  = BindingMode.OneWay;

        static readonly BindableProperty   _TitlePath        =
            BindableProperty.Create( nameof( ITitlePath.TitlePath ), typeof( String ), typeof( Root )
                                   , propertyChanged: ( sender, oldValue, newValue ) => {
                                                          // The property is static and shared, so the callback
                                                          // checks the sender's type; a null or non-string
                                                          // value fails the pattern and leaves Title
                                                          // unchanged.
                                                          if ( sender is Root self ) {
                                                              if ( newValue is String titlePath )
                                                                  self.Title =
                                                                      self.ViewModel.SomethingMethod( titlePath );
                                                          }
                                                      } );

        static readonly BindableProperty   _BackgroundPath        =
            BindableProperty.Create( nameof( IBackgroundPath.BackgroundPath ), typeof( String ), typeof( Root )
                                   , propertyChanged: ( sender, oldValue, newValue ) => {
                                                          // Same guard as the title path: a null path leaves
                                                          // BackgroundImageSource as it was.
                                                          if ( sender is Root self ) {
                                                              if ( newValue is String backgroundPath )
                                                                  self.BackgroundImageSource =
                                                                      self.ViewModel.SomethingMethod( backgroundPath );
                                                          }
                                                      } );

        public Root(RootViewModel       viewmodel, IList<IPresenterHandle<IScreen>> dialogs = null) : base() {
            InitializeComponent();
            // Must be assigned before SetBinding below, because a binding can fire the change
            // callbacks at once and they dereference ViewModel.
            this.ViewModel      = viewmodel;

            // Every Close event pops the top modal page; the returned task is not awaited.
            if ( viewmodel is IClose close )
                close.Close += ( sender,    value ) => this.Navigation.PopModalAsync();

            if ( viewmodel is ILogicalParent logicalParent )
                logicalParent.Children.forEach( child => child.SetLogicalParent( this ) );

            this.SetBinding       ( Root._BackgroundPath, nameof( this.ViewModel.BackgroundPath ), this._BackgroundLevel );
            this.SetBinding       ( Root._TitlePath,      nameof( this.ViewModel.TitlePath ),       this._TitleLevel      );

        }

        public void Dispose() {
            this.Dispose( true );
            GC.SuppressFinalize( this );
        }
        /// <summary>
        /// Sets the flag so repeat calls return early; the disposing argument is not read.
        /// </summary>
        protected virtual void Dispose( bool disposing ) {
            if ( this.disposed ) {
                return;
            }

            this.disposed    = true;
        }

        bool                                 disposed = false;

        /// <summary>
        /// Returns null, so no child is created unless a subclass overrides this.
        /// </summary>
        protected virtual IPresenterHandle InternalCreateChild( String name, IPresenterHandle< Verion.Schema.Node > parent ) {
            return null;
        }

        /// <summary>
        /// Passes the binding back unchanged; level, from and to are ignored here.
        /// </summary>
        protected virtual Binding InternalCreateBinding( Verion.Schema.PropertyBindingScheme level
                                                       , String                              from
                                                       , String                              to
                                                       , Binding                             binding ) {
            return binding;
        }
    }
}
