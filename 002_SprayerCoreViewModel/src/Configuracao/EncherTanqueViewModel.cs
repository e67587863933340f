/*
 * Drives a tank-fill screen whose fill command moves a progress value from 0.1 up to about 100 in
 * steps of 0.1, yielding between steps. While this runs, the fill button shows as pressed, and
 * UILivre and IsTaskEncherTanqueNaoProcessando are both false. All three are restored when the
 * loop ends. The back command pops the screen and finishes the run, and OnRunStarting frees the UI
 * at each start. Every bound property raises a change only when its value actually differs.
 */
using Sprayer.Core.Estados;
using System;
using System.ComponentModel.DataAnnotations;
using System.Threading.Tasks;
using System.Windows.Input;
using Verion;
using Verion.Domain.Application.Messaging;
using Verion.Presentation.View;
using Verion.Presentation.View.UseCase;
using Void = Verion.Void;

namespace Sprayer.Core.ViewModel.Configuracao
{
    public class EncherTanqueViewModel : ModeloApresentacao<Void, Void>
    {
        private readonly SynchronizedCommand comandoBtnVoltar;

        private readonly SynchronizedCommand comandoBtnConfirmar;

        private readonly SynchronizedCommand comandoBtnCompletarTanque;

        private EstadosDoBotao estadoBtnCompletarTanque;

        private double capacidadePresenteNoTanque;

        private double barraDeProgressoValorAtual;

        /// <summary>
        /// True at rest and false only while TaskCompletarTanque runs, the inverse of a busy flag.
        /// </summary>
        private bool isTaskEncherTanqueNaoProcessando;

        public EncherTanqueViewModel(
            Bus bus,
            MessageDialog messageDialog,
            NavigationController navigationController)
           : base(bus, messageDialog, navigationController)
        {
            // Assigned through the properties: the field already holds 0, so the bar raises
            // nothing, while the next line turns false into true and raises a change.
            this.BarraDeProgressoValorAtual = 0;
            this.IsTaskEncherTanqueNaoProcessando = true;

            // Starting value of the bound property; no code in this class assigns it again.
            this.CapacidadePresenteNoTanque = 6500;

            this.comandoBtnVoltar = new SynchronizedCommand(() => this.TaskBtnVoltar(), SynchronizationBehavior.None, true);
            this.comandoBtnConfirmar = new SynchronizedCommand(() => this.TaskBtnConfirmar(), SynchronizationBehavior.None, true);
            this.comandoBtnCompletarTanque = new SynchronizedCommand(() => this.TaskCompletarTanque(), SynchronizationBehavior.None, true);
        }

        public double CapacidadePresenteNoTanque
        {
            get
            {
                return this.capacidadePresenteNoTanque;
            }

            set
            {
                if (!(this.capacidadePresenteNoTanque == value))
                {
                    this.capacidadePresenteNoTanque = value;
                    this.OnPropertyChanged(nameof(this.CapacidadePresenteNoTanque));
                }
            }
        }

        public double BarraDeProgressoValorAtual
        {
            get
            {
                return this.barraDeProgressoValorAtual;
            }

            set
            {
                if (!(this.barraDeProgressoValorAtual == value))
                {
                    this.barraDeProgressoValorAtual = value;
                    this.OnPropertyChanged(nameof(this.BarraDeProgressoValorAtual));
                }
            }
        }

        public bool IsTaskEncherTanqueNaoProcessando
        {
            get
            {
                return this.isTaskEncherTanqueNaoProcessando;
            }

            set
            {
                if (!(this.isTaskEncherTanqueNaoProcessando == value))
                {
                    this.isTaskEncherTanqueNaoProcessando = value;
                    this.OnPropertyChanged(nameof(this.IsTaskEncherTanqueNaoProcessando));
                }
            }
        }

        public EstadosDoBotao EstadoBtnCompletarTanque
        {
            get
            {
                return this.estadoBtnCompletarTanque;
            }

            set
            {
                if (!(this.estadoBtnCompletarTanque == value))
                {
                    this.estadoBtnCompletarTanque = value;
                    this.OnPropertyChanged(nameof(this.EstadoBtnCompletarTanque));
                }
            }
        }

        #region Command

        public override ICommand BtnVoltar => this.comandoBtnVoltar;

        public override ICommand BtnConfirmar => this.comandoBtnConfirmar;

        public ICommand BtnCompletarTanque => this.comandoBtnCompletarTanque;

        public async Task TaskCompletarTanque()
        {
            this.UILivre = false;
            this.EstadoBtnCompletarTanque = EstadosDoBotao.Pressionado;
            this.IsTaskEncherTanqueNaoProcessando = false;

            // About 1000 passes: i goes 0.1, 0.2, … and lands near 100 after 1000 additions. The
            // bound 100.001 lets that last value pass even if 0.1 rounding left it slightly above
            // 100, while the next step near 100.1 ends the loop.
            for (double i = 0.1; i < 100.001; i += 0.1)
            {
                this.BarraDeProgressoValorAtual = i;
                // Returns control to the caller's context between steps, so each value can be
                // handled, for example drawn, before the next; with no await the loop would finish
                // in one go.
                await Task.Yield();
            }

            this.IsTaskEncherTanqueNaoProcessando = true;
            this.EstadoBtnCompletarTanque = EstadosDoBotao.Normal;
            this.UILivre = true;
        }

        /// <summary>
        /// Pops first, then calls Finish with Void.Value, then frees the UI; as async void it
        /// cannot be awaited by the command.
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
        /// Frees the UI at each run start, so the screen opens accepting input even if a previous
        /// run left UILivre false.
        /// </summary>
        protected override Task OnRunStarting(Void input)
        {
            this.UILivre = true;
            return base.OnRunStarting(input);
        }

        #endregion Private
    }
}
