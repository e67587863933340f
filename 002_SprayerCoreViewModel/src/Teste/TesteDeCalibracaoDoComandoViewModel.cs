/*
 * Drives a calibration test as a small state machine that is advanced by one repeated button
 * press. From Parado, Erro or CalcularPulsos, the press shows a confirmation pop-up; a true answer
 * moves to Estabilizando, and a background timer moves to ColetaLiberada after 3 s if nothing else
 * changed the state. Pressing again while Estabilizando gives Erro, while pressing in
 * ColetaLiberada gives CalcularPulsos and enables the pulse-calculation button. That button opens
 * a sub-screen and finishes this one, and the back button resets the state to Parado.
 */
using Sprayer.Core.Estados;
using Sprayer.Core.ViewModel.Configuracao;
using Sprayer.Core.ViewModel.PopUp.Avisos;
using Verion;
using Verion.Domain.Application.Messaging;
using Verion.Presentation.View;
using Verion.Presentation.View.Global;
using Verion.Presentation.View.UseCase;
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Void = Verion.Void;

namespace Sprayer.Core.ViewModel.Teste
{
   public class TesteDeCalibracaoDoComandoViewModel : ModeloApresentacao<Void, Void>
   {
      #region Fields

      private readonly PresenterBase<AvisoTesteDeCalibracaoComandoPopUpViewModel, Void, bool?> avisoTesteDeCalibracaoComandoPopUpViewModel;
      private readonly PresenterBase<CalcularPulsosFluxometroComandoViewModel, Void, Void> calcularPulsosFluxometroComandoViewModel;

      private readonly SynchronizedCommand comandoCalcularPulsos;
      private readonly SynchronizedCommand comandoBtnAvisoLigarPulverizacao;
      private readonly SynchronizedCommand comandoBtnVoltar;
      private readonly SynchronizedCommand comandoBtnConfirmar;

      private EstadosDoTesteDeCalibracao estado;
      /// <summary>
      /// Enables the pulse-calculation button; it becomes true only on the ColetaLiberada to
      /// CalcularPulsos step.
      /// </summary>
      private bool btnCalcularPulsosHabilitado;

      #endregion

      #region Constructors

      public TesteDeCalibracaoDoComandoViewModel([NotNull] Bus bus, [NotNull] MessageDialog messageDialog,
         [NotNull] NavigationController navigationController,
         [NotNull] PresenterBase<AvisoTesteDeCalibracaoComandoPopUpViewModel, Void, bool?> avisoTesteDeCalibracaoComandoPopUpViewModel,
         [NotNull] PresenterBase<CalcularPulsosFluxometroComandoViewModel, Void, Void> calcularPulsosFluxometroComandoViewModel)
         : base(bus, messageDialog, navigationController)
      {
         this.avisoTesteDeCalibracaoComandoPopUpViewModel = avisoTesteDeCalibracaoComandoPopUpViewModel;
         this.calcularPulsosFluxometroComandoViewModel = calcularPulsosFluxometroComandoViewModel;

         Estado = EstadosDoTesteDeCalibracao.Parado;
         // Written to the field directly, so no change notification is raised at construction.
         btnCalcularPulsosHabilitado = false;

         comandoCalcularPulsos = new SynchronizedCommand(TaskCalcularPulsos);
         comandoBtnAvisoLigarPulverizacao = new SynchronizedCommand(TaskBtnAvisoLigarPulverizacao);
         comandoBtnVoltar = new SynchronizedCommand(TaskBtnVoltar);
         comandoBtnConfirmar = new SynchronizedCommand(TaskBtnConfirmar);
      }

      #endregion

      #region Properties
      public override ICommand BtnVoltar { get => comandoBtnVoltar; }
      public override ICommand BtnConfirmar { get => comandoBtnConfirmar; }
      public ICommand BtnCalcularPulsos { get => comandoCalcularPulsos; }
      public ICommand BtnAvisoLigarPulverizacao { get => comandoBtnAvisoLigarPulverizacao; }

      public EstadosDoTesteDeCalibracao Estado
      {
         get => estado;
         set
         {
            if (estado != value)
            {
               estado = value;
               OnPropertyChanged(nameof(Estado));
            }
         }
      }

      public bool BtnCalcularPulsosHabilitado
      {
         get => btnCalcularPulsosHabilitado;
         set
         {
            if (btnCalcularPulsosHabilitado != value)
            {
               btnCalcularPulsosHabilitado = value;
               OnPropertyChanged(nameof(BtnCalcularPulsosHabilitado));
            }
         }
      }
      #endregion

      #region Commands
      /// <summary>
      /// Opens the pulse-calculation sub-screen and finishes this screen once it returns, keeping
      /// the UI locked until then.
      /// </summary>
      public async Task TaskCalcularPulsos()
      {
         UILivre = false;

         await NavigationController.RunAsync(calcularPulsosFluxometroComandoViewModel);

         await Finish(Void.Value);
         UILivre = true;
      }

      /// <summary>
      /// Example: from Parado, a press answered true gives Estabilizando; a second press at 1 s
      /// gives Erro, and the 3 s timer then sees Erro and leaves it. Without that second press, a
      /// press after 3 s moves ColetaLiberada to CalcularPulsos.
      /// </summary>
      public async Task TaskBtnAvisoLigarPulverizacao()
      {
         UILivre = false;

         if (
            estado == EstadosDoTesteDeCalibracao.Parado ||
            estado == EstadosDoTesteDeCalibracao.Erro ||
            estado == EstadosDoTesteDeCalibracao.CalcularPulsos)
         {
            //Botão de desabilita calcular pulsos
            BtnCalcularPulsosHabilitado = false;

            // Only a result equal to true advances the state; false or null leaves it unchanged,
            // with the calculate button still disabled.
            bool? retornoDoBotaoLigar = await NavigationController.RunAsync(avisoTesteDeCalibracaoComandoPopUpViewModel);

            if (retornoDoBotaoLigar == true)
            {
               //Coloca para estabilizar a vazão
               Estado = EstadosDoTesteDeCalibracao.Estabilizando;
               // The timer runs in the background and is not awaited, so UILivre is restored at
               // once while stabilisation counts down.
               new Task(async () =>
               {
                  await Task.Delay(TimeSpan.FromSeconds(3));

                  // This re-check keeps the timer from overwriting Erro or any later state set
                  // during the 3 s.
                  if (Estado == EstadosDoTesteDeCalibracao.Estabilizando)
                  {
                     Estado = EstadosDoTesteDeCalibracao.ColetaLiberada;
                  }
               }).Start();
            }
         }
         else if (estado == EstadosDoTesteDeCalibracao.Estabilizando)
         {
            BtnCalcularPulsosHabilitado = false;

            Estado = EstadosDoTesteDeCalibracao.Erro;
         }
         else if (estado == EstadosDoTesteDeCalibracao.ColetaLiberada)
         {
            BtnCalcularPulsosHabilitado = true;
            Estado = EstadosDoTesteDeCalibracao.CalcularPulsos;
         }

         UILivre = true;
      }

      public async override void TaskBtnVoltar()
      {
         UILivre = false;
         // Resetting to Parado before leaving means the next run restarts the sequence from the
         // pop-up.
         Estado = EstadosDoTesteDeCalibracao.Parado;
         await NavigationController.PopAsync().WithSync();
         await Finish(Void.Value).WithSync();
         UILivre = true;
      }

      /// <summary>
      /// Confirm has no effect on the state; UILivre ends as true.
      /// </summary>
      public Task TaskBtnConfirmar()
      {
         UILivre = false;
         UILivre = true;
         return Task.CompletedTask;
      }

      /// <summary>
      /// Unlocks the UI before the base start logic; Estado itself is not reset here.
      /// </summary>
      protected override Task OnRunStarting(Void input)
      {
         UILivre = true;
         return base.OnRunStarting(input);
      }
      #endregion
   }
}
