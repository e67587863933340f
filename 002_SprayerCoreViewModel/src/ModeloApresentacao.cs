using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using Sprayer.Core.Estados;
using Verion.Domain.Application.Messaging;
using Verion.Presentation.View;
using Verion.Presentation.View.UseCase;
using Void = Verion.Void;

namespace Sprayer.Core.ViewModel
{
    /// <summary>
    /// Base of every view model: the services a screen uses, the UILivre lock that the views bind,
    /// and the back pattern (pop the screen, then finish its run).
    /// </summary>
    public abstract class ModeloApresentacao<TIn, TOut> : PresentationModelBase<TIn, TOut>, INotifyPropertyChanged
    {
        private readonly SynchronizedCommand comandoBtnVoltar;
        private readonly SynchronizedCommand comandoBtnConfirmar;
        private bool uiLivre = true;
        private bool exibirCarregamento;

        protected ModeloApresentacao(Bus bus, MessageDialog messageDialog, NavigationController navigationController)
        {
            Bus = bus;
            MessageDialog = messageDialog;
            NavigationController = navigationController;
            comandoBtnVoltar = new SynchronizedCommand(TaskBtnVoltar);
            comandoBtnConfirmar = new SynchronizedCommand(() => { });
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public Bus Bus { get; }

        public MessageDialog MessageDialog { get; }

        public NavigationController NavigationController { get; }

        public virtual ICommand BtnVoltar => comandoBtnVoltar;

        public virtual ICommand BtnConfirmar => comandoBtnConfirmar;

        /// <summary>False while the screen is busy; the views disable their controls with it.</summary>
        public bool UILivre
        {
            get => uiLivre;
            set => Definir(ref uiLivre, value);
        }

        public bool ExibirCarregamento
        {
            get => exibirCarregamento;
            set => Definir(ref exibirCarregamento, value);
        }

        public virtual async void TaskBtnVoltar()
        {
            UILivre = false;
            await NavigationController.PopAsync();
            await Finish();
            UILivre = true;
        }

        /// <summary>Every run starts with the screen free, whatever the last run left.</summary>
        protected override Task OnRunStarting(TIn input)
        {
            UILivre = true;
            return base.OnRunStarting(input);
        }

        protected Task Finish() => Finish(default);

        /// <summary>
        /// Opens a screen from a button: the button shows pressed while the screen runs, and this
        /// run finishes when it returns. A menu closes itself first (fecharAntes).
        /// </summary>
        protected async Task Abrir(Presenter<Void, Void> destino, Action<EstadosDoBotao> estado, bool fecharAntes = false)
        {
            UILivre = false;
            estado(EstadosDoBotao.Pressionado);
            if (fecharAntes)
            {
                await NavigationController.PopAsync();
            }

            await NavigationController.RunAsync(destino);
            await Finish();
            estado(EstadosDoBotao.Normal);
            UILivre = true;
        }

        /// <summary>Sets the field and notifies when the value changes.</summary>
        protected void Definir<T>(ref T campo, T valor, [CallerMemberName] string propertyName = null)
        {
            if (Equals(campo, valor)) return;
            campo = valor;
            OnPropertyChanged(propertyName);
        }

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
            => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
