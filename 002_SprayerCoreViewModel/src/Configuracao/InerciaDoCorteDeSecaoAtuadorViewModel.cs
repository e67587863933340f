/*
 * Backs a configuration screen with back and confirm buttons bound to SynchronizedCommand
 * instances. Back pops the screen, calls Finish with Void.Value and frees UILivre last. Confirm
 * sets UILivre to false and then to true in one call and returns a completed task.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Threading.Tasks;
using System.Windows.Input;
using Verion;
using Verion.Aplicacao.Login.Aplicacao.Login;
using Verion.Domain.Application.Messaging;
using Verion.Presentation.View;
using Verion.Presentation.View.UseCase;
using Void = Verion.Void;

namespace Sprayer.Core.ViewModel.Configuracao
{
    public class InerciaDoCorteDeSecaoAtuadorViewModel : ModeloApresentacao<Void, Void>
    {
        private readonly SynchronizedCommand comandoBtnVoltar;

        private readonly SynchronizedCommand comandoBtnConfirmar;

        public InerciaDoCorteDeSecaoAtuadorViewModel(
            Bus bus,
            MessageDialog messageDialog,
            NavigationController navigationController)
           : base(bus, messageDialog, navigationController)
        {
            this.comandoBtnVoltar = new SynchronizedCommand(() => this.TaskBtnVoltar(), SynchronizationBehavior.None, true);
            this.comandoBtnConfirmar = new SynchronizedCommand(() => this.TaskBtnConfirmar(), SynchronizationBehavior.None, true);
        }

        #region Command

        public override ICommand BtnVoltar => this.comandoBtnVoltar;

        public override ICommand BtnConfirmar => this.comandoBtnConfirmar;

        /// <summary>
        /// Being an async void override, it cannot be awaited by the command; the UI is freed only
        /// after both awaits finish.
        /// </summary>
        public override async void TaskBtnVoltar()
        {
            this.UILivre = false;
            await this.NavigationController.PopAsync();
            await this.Finish(Void.Value);
            this.UILivre = true;
        }

        public Task TaskBtnConfirmar()
        {
            this.UILivre = false;
            this.UILivre = true;
            return Task.CompletedTask;
        }

        /// <summary>
        /// Sets UILivre to true before the base start logic on every run, so the screen opens ready
        /// for input.
        /// </summary>
        protected override Task OnRunStarting(Void input)
        {
            this.UILivre = true;
            return base.OnRunStarting(input);
        }

        #endregion Private
    }
}
