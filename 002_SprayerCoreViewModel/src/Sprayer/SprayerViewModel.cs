/*
 * A shared state object, not a screen: it implements INotifyPropertyChanged itself instead of
 * deriving from ModeloApresentacao, and its own Definir raises changes for speed, GPS position and
 * heading, and the simulation flag. TipoControlador can be reassigned but, like the
 * PulverizacaoClone reference given to the constructor, raises no notification.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using NetTopologySuite.Geometries;
using Sprayer.Core.Estados;
using Verion.Maquina.Capacidade.Aplicativos.Mensagens.ModuloPulverizacao.AplicativoSprayer.Dados;
using Verion.Presentation.View;

namespace Sprayer.Core.ViewModel.Sprayer
{
    /// <summary>
    /// The sprayer as the app sees it: its controller type, the copy of its spraying configuration
    /// that the settings screens edit and send, and what the main screen shows while working.
    /// </summary>
    public class SprayerViewModel : INotifyPropertyChanged
    {
        private double velocidade;
        private Coordinate posicaoGPS;
        private double posicaoGPSHeading;
        private bool simulando;

        public SprayerViewModel(EnumTipoControlador tipoControlador, Pulverizacao pulverizacaoClone)
        {
            TipoControlador = tipoControlador;
            PulverizacaoClone = pulverizacaoClone;
            // This toggle is the only writer of Simulando, since its setter is private; each run
            // flips the flag and notifies once.
            IniciarPararSimulacao = new SynchronizedCommand(() => Simulando = !Simulando);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public EnumTipoControlador TipoControlador { get; set; }

        public Pulverizacao PulverizacaoClone { get; }

        public ICommand IniciarPararSimulacao { get; }

        public bool Simulando
        {
            get => simulando;
            private set => Definir(ref simulando, value);
        }

        public double Velocidade
        {
            get => velocidade;
            set => Definir(ref velocidade, value);
        }

        public Coordinate PosicaoGPS
        {
            get => posicaoGPS;
            set => Definir(ref posicaoGPS, value);
        }

        public double PosicaoGPSHeading
        {
            get => posicaoGPSHeading;
            set => Definir(ref posicaoGPSHeading, value);
        }

        private void Definir<T>(ref T campo, T valor, [CallerMemberName] string propriedade = null)
        {
            // Equals(object, object) is true for two nulls, so setting a null PosicaoGPS again
            // raises nothing; otherwise the stored value's own Equals decides.
            if (Equals(campo, valor)) return;
            campo = valor;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propriedade));
        }
    }
}
