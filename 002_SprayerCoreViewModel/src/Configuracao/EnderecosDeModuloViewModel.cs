/*
 * Three address screens, for the actuator, the command and the pressure sensor, share an abstract
 * base that holds two static lists. Each subclass exposes those lists under its own property names
 * and keeps its own two selections, set through Definir. Because the lists are static, every
 * instance of every subclass reads the same two list objects.
 */
using System.Collections.Generic;
using System.Linq;
using Verion;
using Verion.Domain.Application.Messaging;
using Verion.Presentation.View;

namespace Sprayer.Core.ViewModel.Configuracao
{
    /// <summary>
    /// An address screen of the electronics: a module address and an output address, each picked
    /// from its list. The module addresses are those of the work switch screen; each selection
    /// starts at the first entry.
    /// </summary>
    public abstract class EnderecosDeModuloViewModel : ModeloApresentacao<Void, Void>
    {
        protected EnderecosDeModuloViewModel(Bus bus, MessageDialog messageDialog, NavigationController navigationController)
            : base(bus, messageDialog, navigationController)
        {
        }

        /// <summary>
        /// Twelve consecutive values starting at 215496, so 215496 to 215507 inclusive.
        /// </summary>
        protected static IList<int> Modulos { get; } = Enumerable.Range(215496, 12).ToList();

        /// <summary>
        /// Output addresses 1 to 8.
        /// </summary>
        protected static IList<int> Saidas { get; } = Enumerable.Range(1, 8).ToList();
    }

    public class ConfiguracaoDeEnderecoAtuadorViewModel : EnderecosDeModuloViewModel
    {
        /// <summary>
        /// The static lists are filled before any instance exists, so these start at 215496 and 1.
        /// </summary>
        private int enderecosDoModulo = Modulos[0];
        private int enderecoDoSaida = Saidas[0];

        public ConfiguracaoDeEnderecoAtuadorViewModel(Bus bus, MessageDialog messageDialog, NavigationController navigationController)
            : base(bus, messageDialog, navigationController)
        {
        }

        /// <summary>
        /// These return the shared static list object itself, not a copy.
        /// </summary>
        public IList<int> ListaDeEnderecosDoModulo => Modulos;
        public IList<int> ListaDeEnderecoDoSaida => Saidas;

        public int EnderecosDoModulo
        {
            get => enderecosDoModulo;
            // Any int is accepted here; nothing checks that it is in the list.
            set => Definir(ref enderecosDoModulo, value);
        }

        public int EnderecoDoSaida
        {
            get => enderecoDoSaida;
            set => Definir(ref enderecoDoSaida, value);
        }
    }

    public class ConfiguracaoDeEnderecoDoComandoViewModel : EnderecosDeModuloViewModel
    {
        /// <summary>
        /// Same starting values as the actuator screen: the first module and the first output.
        /// </summary>
        private int enderecoDoModuloSelecionada = Modulos[0];
        private int enderecoDoSaidaSelecionada = Saidas[0];

        public ConfiguracaoDeEnderecoDoComandoViewModel(Bus bus, MessageDialog messageDialog, NavigationController navigationController)
            : base(bus, messageDialog, navigationController)
        {
        }

        public IList<int> ListaEnderecoDoModulo => Modulos;
        public IList<int> ListaEnderecoDoSaida => Saidas;

        public int EnderecoDoModuloSelecionada
        {
            get => enderecoDoModuloSelecionada;
            set => Definir(ref enderecoDoModuloSelecionada, value);
        }

        public int EnderecoDoSaidaSelecionada
        {
            get => enderecoDoSaidaSelecionada;
            set => Definir(ref enderecoDoSaidaSelecionada, value);
        }
    }

    public class ConfiguracaoEnderecoSensorDePressaoViewModel : EnderecosDeModuloViewModel
    {
        /// <summary>
        /// Same starting values as the other two screens: 215496 and 1.
        /// </summary>
        private int enderecoModuloSelecionado = Modulos[0];
        private int enderecoSaidaSelecionado = Saidas[0];

        public ConfiguracaoEnderecoSensorDePressaoViewModel(Bus bus, MessageDialog messageDialog, NavigationController navigationController)
            : base(bus, messageDialog, navigationController)
        {
        }

        public IList<int> ListaDeEnderecosModulo => Modulos;
        public IList<int> ListaDeEnderecosSaida => Saidas;

        public int EnderecoModuloSelecionado
        {
            get => enderecoModuloSelecionado;
            set => Definir(ref enderecoModuloSelecionado, value);
        }

        public int EnderecoSaidaSelecionado
        {
            get => enderecoSaidaSelecionado;
            set => Definir(ref enderecoSaidaSelecionado, value);
        }
    }
}
