/*
 * Presents a menu screen whose buttons each open one sub-screen through the navigation controller
 * and then close this screen once that sub-screen returns. Every button handler follows the same
 * order: lock the UI with UILivre = false, optionally mark its button as pressed, await the
 * sub-screen, call Finish, then restore the button state and UILivre. The four EstadoBtn
 * properties carry the pressed or normal look of the buttons to the view and raise change
 * notifications only on real changes. The back button pops the navigation stack before finishing,
 * and each run starts with UILivre set to true.
 */
using Sprayer.Core.Estados;
using Sprayer.Core.ViewModel.Configuracao;
using Sprayer.Core.ViewModel.PopUp.Avisos;
using Verion;
using Verion.Domain.Application.Messaging;
using Verion.Presentation.View;
using Verion.Presentation.View.Global;
using Verion.Presentation.View.UseCase;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Sprayer.Core.ViewModel.Teste
{
   /// <summary>
   /// Screen view model that takes Void as input and completes with Void, so it carries no data in
   /// or out of the navigation flow.
   /// </summary>
   public class TesteDeCalibracaoDoComandoInformacaoViewModel : ModeloApresentacao<Void, Void>
   {
      #region Fields

      /// <summary>
      /// Sub-screen presenters injected through the constructor; each button handler passes one of
      /// these to NavigationController.RunAsync.
      /// </summary>
      private readonly PresenterBase<PulsosFluxometroDoComandoViewModel, Void, Void> pulsosFluxometroDoComandoViewModel;
      private readonly PresenterBase<DoseTeoricaViewModel, Void, Void> doseTeoricaViewModel;
      private readonly PresenterBase<LarguraDasSecoesViewModel, Void, Void> larguraDasSecoesViewModel;
      private readonly PresenterBase<ConfigurarVelocidadeSimulacaoStartViewModel, Void, Void> configurarVelocidadeSimulacaoStartViewModel;
      private readonly PresenterBase<TesteDeCalibracaoDoComandoViewModel, Void, Void> testeDeCalibracaoDoComandoViewModel;
      private readonly PresenterBase<AvisoTesteDeCalibracaoComandoPopUpViewModel, Void, bool?> avisoTesteDeCalibracaoComandoPopUpViewModel;

      /// <summary>
      /// Each command is built once in the constructor, so the matching ICommand property always
      /// returns the same instance to the view.
      /// </summary>
      private readonly SynchronizedCommand comandoBtnPulsosDoFluxometro;
      private readonly SynchronizedCommand comandoBtnDoseTeorica;
      private readonly SynchronizedCommand comandoBtnLarguraDasSecoes;
      private readonly SynchronizedCommand comandoBtnVelocidadeDeSimulacao;
      private readonly SynchronizedCommand comandoBtnTesteDeCalibracao;
      private readonly SynchronizedCommand comandoBtnVoltar;
      private readonly SynchronizedCommand comandoBtnConfirmar;

      /// <summary>
      /// Visual state per button; each holds the enum's default value until a handler first assigns
      /// it.
      /// </summary>
      private EstadosDoBotao estadoBtnPulsosDoFluxometro;
      private EstadosDoBotao estadoBtnDoseTeorica;
      private EstadosDoBotao estadoBtnLarguraDasSecoes;
      private EstadosDoBotao estadoBtnVelocidadeDeSimulacao;

      #endregion

      #region Constructors

      /// <summary>
      /// Only stores the presenters and wraps each Task method in a SynchronizedCommand; no
      /// navigation or state change happens here.
      /// </summary>
      public TesteDeCalibracaoDoComandoInformacaoViewModel([NotNull] Bus bus, [NotNull] MessageDialog messageDialog, [NotNull] NavigationController navigationController, [NotNull] PresenterBase<PulsosFluxometroDoComandoViewModel, Void, Void> pulsosFluxometroDoComandoViewModel, PresenterBase<DoseTeoricaViewModel, Void, Void> doseTeoricaViewModel, PresenterBase<LarguraDasSecoesViewModel, Void, Void> larguraDasSecoesViewModel, PresenterBase<ConfigurarVelocidadeSimulacaoStartViewModel, Void, Void> configurarVelocidadeSimulacaoStartViewModel, PresenterBase<TesteDeCalibracaoDoComandoViewModel, Void, Void> testeDeCalibracaoDoComandoViewModel, PresenterBase<AvisoTesteDeCalibracaoComandoPopUpViewModel, Void, bool?> avisoTesteDeCalibracaoComandoPopUpViewModel)
         : base(bus, messageDialog, navigationController)
      {
         this.pulsosFluxometroDoComandoViewModel = pulsosFluxometroDoComandoViewModel;
         this.doseTeoricaViewModel = doseTeoricaViewModel;
         this.larguraDasSecoesViewModel = larguraDasSecoesViewModel;
         this.configurarVelocidadeSimulacaoStartViewModel = configurarVelocidadeSimulacaoStartViewModel;
         this.testeDeCalibracaoDoComandoViewModel = testeDeCalibracaoDoComandoViewModel;
         this.avisoTesteDeCalibracaoComandoPopUpViewModel = avisoTesteDeCalibracaoComandoPopUpViewModel;

         comandoBtnPulsosDoFluxometro = new SynchronizedCommand(TaskBtnPulsosDoFluxometro);
         comandoBtnDoseTeorica = new SynchronizedCommand(TaskBtnDoseTeorica);
         comandoBtnLarguraDasSecoes = new SynchronizedCommand(TaskBtnLarguraDasSecoes);
         comandoBtnVelocidadeDeSimulacao = new SynchronizedCommand(TaskBtnVelocidadeDeSimulacao);
         comandoBtnTesteDeCalibracao = new SynchronizedCommand(TaskBtnTesteDeCalibracao);
         comandoBtnVoltar = new SynchronizedCommand(TaskBtnVoltar);
         comandoBtnConfirmar = new SynchronizedCommand(TaskBtnConfirmar);
      }

      #endregion

      #region Properties
      /// <summary>
      /// Overrides the base back and confirm bindings so they point at this screen's own handlers.
      /// </summary>
      public override ICommand BtnVoltar { get => comandoBtnVoltar; }
      public override ICommand BtnConfirmar { get => comandoBtnConfirmar; }

      public ICommand BtnPulsosDoFluxometro { get => comandoBtnPulsosDoFluxometro; }
      public ICommand BtnDoseTeorica { get => comandoBtnDoseTeorica; }
      public ICommand BtnLarguraDasSecoes { get => comandoBtnLarguraDasSecoes; }
      public ICommand BtnVelocidadeDeSimulacao { get => comandoBtnVelocidadeDeSimulacao; }
      public ICommand BtnTesteDeCalibracao { get => comandoBtnTesteDeCalibracao; }

      /// <summary>
      /// The equality guard suppresses OnPropertyChanged when the same state is assigned twice, so
      /// re-pressing a button does not fire a redundant notification.
      /// </summary>
      public EstadosDoBotao EstadoBtnPulsosDoFluxometro
      {
         get => estadoBtnPulsosDoFluxometro;
         set
         {
            if (estadoBtnPulsosDoFluxometro != value)
            {
               estadoBtnPulsosDoFluxometro = value;
               OnPropertyChanged(nameof(EstadoBtnPulsosDoFluxometro));
            }
         }
      }

      public EstadosDoBotao EstadoBtnDoseTeorica
      {
         get => estadoBtnDoseTeorica;
         set
         {
            if (estadoBtnDoseTeorica != value)
            {
               estadoBtnDoseTeorica = value;
               OnPropertyChanged(nameof(EstadoBtnDoseTeorica));
            }
         }
      }

      public EstadosDoBotao EstadoBtnLarguraDasSecoes
      {
         get => estadoBtnLarguraDasSecoes;
         set
         {
            if (estadoBtnLarguraDasSecoes != value)
            {
               estadoBtnLarguraDasSecoes = value;
               OnPropertyChanged(nameof(EstadoBtnLarguraDasSecoes));
            }
         }
      }

      public EstadosDoBotao EstadoBtnVelocidadeDeSimulacao
      {
         get => estadoBtnVelocidadeDeSimulacao;
         set
         {
            if (estadoBtnVelocidadeDeSimulacao != value)
            {
               estadoBtnVelocidadeDeSimulacao = value;
               OnPropertyChanged(nameof(EstadoBtnVelocidadeDeSimulacao));
            }
         }
      }
      #endregion

      #region Commands
      /// <summary>
      /// Locks the UI and shows the button as pressed for as long as the sub-screen is open.
      /// </summary>
      public async Task TaskBtnPulsosDoFluxometro()
      {
         UILivre = false;
         EstadoBtnPulsosDoFluxometro = EstadosDoBotao.Pressionado;

         // Execution waits here until the sub-screen run completes, so the button stays
         // Pressionado for that whole time.
         await NavigationController.RunAsync(pulsosFluxometroDoComandoViewModel);

         // This screen is finished as soon as the sub-screen returns, and the button state and
         // UILivre are only restored after Finish completes.
         await Finish(Void.Value);
         EstadoBtnPulsosDoFluxometro = EstadosDoBotao.Normal;
         UILivre = true;
      }

      public async Task TaskBtnDoseTeorica()
      {
         UILivre = false;
         EstadoBtnDoseTeorica = EstadosDoBotao.Pressionado;

         await NavigationController.RunAsync(doseTeoricaViewModel);

         await Finish(Void.Value);
         EstadoBtnDoseTeorica = EstadosDoBotao.Normal;
         UILivre = true;
      }

      public async Task TaskBtnLarguraDasSecoes()
      {
         UILivre = false;
         EstadoBtnLarguraDasSecoes = EstadosDoBotao.Pressionado;

         await NavigationController.RunAsync(larguraDasSecoesViewModel);

         await Finish(Void.Value);
         EstadoBtnLarguraDasSecoes = EstadosDoBotao.Normal;
         UILivre = true;
      }

      public async Task TaskBtnVelocidadeDeSimulacao()
      {
         UILivre = false;
         EstadoBtnVelocidadeDeSimulacao = EstadosDoBotao.Pressionado;

         await NavigationController.RunAsync(configurarVelocidadeSimulacaoStartViewModel);

         await Finish(Void.Value);
         EstadoBtnVelocidadeDeSimulacao = EstadosDoBotao.Normal;
         UILivre = true;
      }

      /// <summary>
      /// Unlike the other four buttons, this one has no EstadoBtn property, so only UILivre changes
      /// around the sub-screen run.
      /// </summary>
      public async Task TaskBtnTesteDeCalibracao()
      {
         UILivre = false;
         await NavigationController.RunAsync(testeDeCalibracaoDoComandoViewModel);

         await Finish(Void.Value);
         UILivre = true;
      }

      /// <summary>
      /// Must stay async void to match the base signature; it pops the current page off the
      /// navigation stack first and then finishes this screen, with UILivre locked in between.
      /// </summary>
      public async override void TaskBtnVoltar()
      {
         UILivre = false;
         await NavigationController.PopAsync().WithSync();
         await Finish(Void.Value).WithSync();
         UILivre = true;
      }

      /// <summary>
      /// Confirm completes at once with no action and leaves UILivre untouched.
      /// </summary>
      public Task TaskBtnConfirmar()
      {
         return Task.CompletedTask;
      }

      /// <summary>
      /// Unlocks the UI before the base start logic, so each run begins with UILivre true whatever
      /// value an earlier run left behind.
      /// </summary>
      protected override Task OnRunStarting(Void input)
      {
         UILivre = true;
         return base.OnRunStarting(input);
      }
      #endregion
   }
}
