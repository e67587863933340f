/*
 * Keeps a fixed list of ten observable actuator tiles and one command that flips the state of the
 * tile passed to it. The state lives only in each Atuador. Nothing in this class sends it to the
 * bus, and the tile raises PropertyChanged so its binding can follow the change.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using Sprayer.Core.Estados;
using Verion;
using Verion.Domain.Application.Messaging;
using Verion.Presentation.View;
using Xamarin.Forms;

namespace Sprayer.Core.ViewModel.Acionamento
{
    /// <summary>
    /// Manual operation of the command: one tile per actuator; a tap switches that actuator on
    /// (Pressionado) or off (Normal).
    /// </summary>
    public class AcionamentoManualDoComandoViewModel : ModeloApresentacao<Void, Void>
    {
        private const int QuantidadeDeAtuadores = 10;

        public AcionamentoManualDoComandoViewModel(Bus bus, MessageDialog messageDialog, NavigationController navigationController)
            : base(bus, messageDialog, navigationController)
        {
            // Range(1, 10) numbers the tiles 1 to 10, and the list is built once per view model.
            Atuadores = Enumerable.Range(1, QuantidadeDeAtuadores).Select(numero => new Atuador(numero)).ToList();
            // The command parameter must be an Atuador. Any state other than Pressionado,
            // Desabilitado and Erro included, becomes Pressionado.
            BtnOperacaoAtuadores = new Command<Atuador>(atuador => atuador.Estado =
                atuador.Estado == EstadosDoBotao.Pressionado ? EstadosDoBotao.Normal : EstadosDoBotao.Pressionado);
        }

        public IList<Atuador> Atuadores { get; }

        public ICommand BtnOperacaoAtuadores { get; }

        public class Atuador : INotifyPropertyChanged
        {
            private EstadosDoBotao estado;

            public Atuador(int numeroAtuador)
            {
                NumeroAtuador = numeroAtuador;
            }

            public event PropertyChangedEventHandler PropertyChanged;

            public int NumeroAtuador { get; }

            public EstadosDoBotao Estado
            {
                get => estado;
                set
                {
                    // Setting the same value again raises no PropertyChanged.
                    if (estado == value) return;
                    estado = value;
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Estado)));
                }
            }
        }
    }
}
