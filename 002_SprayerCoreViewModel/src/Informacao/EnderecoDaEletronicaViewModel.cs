/*
 * Shows a fixed table of eleven electronics entries (three, then four sections, then four
 * actuators) built once per instance, with four views of it filtered by Tipo. The four commands
 * open pop-ups through the base Abrir without fecharAntes, so this screen stays under the pop-up:
 * the button shows pressed while the pop-up runs, and this screen's run finishes when it returns.
 * Only the sections-cut command reports its button state, into EstadoBotaoAtuador; the other three
 * discard it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Sprayer.Core.Estados;
using Sprayer.Core.ViewModel.PopUp;
using Verion;
using Verion.Domain.Application.Messaging;
using Verion.Presentation.View;
using Verion.Presentation.View.UseCase;

namespace Sprayer.Core.ViewModel.Informacao
{
    /// <summary>
    /// The electronics' addresses: the list of every component with its module and output
    /// addresses, the components grouped by kind, and the menu of each group.
    /// </summary>
    public class EnderecoDaEletronicaViewModel : ModeloApresentacao<Void, Void>
    {
        /// <summary>
        /// Written only by the PopUpEnderecoDaEletronicaCorteDasSecoes command's callback; it
        /// starts at Normal, the enum's default.
        /// </summary>
        private EstadosDoBotao estadoBotaoAtuador;

        public EnderecoDaEletronicaViewModel(Bus bus, MessageDialog messageDialog, NavigationController navigationController,
            PresenterBase<EnderecoDaEletronicaComandoPopUpViewModel, Void, Void> enderecoDaEletronicaComandoPopUp,
            PresenterBase<EnderecoDaEletronicaSensorDePressaoPopUpViewModel, Void, Void> enderecoDaEletronicaSensorDePressaoPopUp,
            PresenterBase<EnderecoDaEletronicaCorteDasSecoesPopUpViewModel, Void, Void> enderecoDaEletronicaCorteDasSecoesPopUp,
            PresenterBase<EnderecoDaEletronicaAtuadorDaSecaoPopUpViewModel, Void, Void> enderecoDaEletronicaAtuadorDaSecaoPopUp)
            : base(bus, messageDialog, navigationController)
        {
            // The empty lambda leaves this button without a pressed state, though UILivre is still
            // locked until the pop-up returns.
            PopUpEnderecoDaEletronicaComando = new SynchronizedCommand(() => Abrir(enderecoDaEletronicaComandoPopUp, _ => { }));
            PopUpEnderecoDaEletronicaSensorDePressao = new SynchronizedCommand(() => Abrir(enderecoDaEletronicaSensorDePressaoPopUp, _ => { }));
            PopUpEnderecoDaEletronicaCorteDasSecoes = new SynchronizedCommand(() => Abrir(enderecoDaEletronicaCorteDasSecoesPopUp, estado => EstadoBotaoAtuador = estado));
            PopUpEnderecoDaEletronicaAtuadorDaSecao = new SynchronizedCommand(() => Abrir(enderecoDaEletronicaAtuadorDaSecaoPopUp, _ => { }));
        }

        /// <summary>The electronics as installed on the sprayer: the command, its pressure sensor, and four sections with their actuators.</summary>
        public IList<EnderecoEletronica> ListaDeEnderecoEletronica { get; } = new[]
            {
                new EnderecoEletronica("Comando", "Válvula reguladora", 215496, 1, "C1"),
                new EnderecoEletronica("Comando", "Fluxômetro", 215496, 2, "C1"),
                new EnderecoEletronica("Sensor", "Sensor de pressão", 215497, 1, "C2")
            }
            .Concat(Enumerable.Range(1, 4).Select(secao => new EnderecoEletronica("Seção", $"Seção {secao}", 215498, secao, "C3")))
            .Concat(Enumerable.Range(1, 4).Select(atuador => new EnderecoEletronica("Atuador", $"Atuador {atuador}", 215499, atuador, "C4")))
            .ToList();

        /// <summary>
        /// Each read filters the whole list again and returns a new list, so Comandos yields the
        /// two "Comando" rows, valve and flowmeter, on every read.
        /// </summary>
        public IList<EnderecoEletronica> Comandos => DoTipo("Comando");
        public IList<EnderecoEletronica> Sensores => DoTipo("Sensor");
        public IList<EnderecoEletronica> Secoes => DoTipo("Seção");
        public IList<EnderecoEletronica> Atuadores => DoTipo("Atuador");

        public ICommand PopUpEnderecoDaEletronicaComando { get; }
        public ICommand PopUpEnderecoDaEletronicaSensorDePressao { get; }
        public ICommand PopUpEnderecoDaEletronicaCorteDasSecoes { get; }
        public ICommand PopUpEnderecoDaEletronicaAtuadorDaSecao { get; }

        public EstadosDoBotao EstadoBotaoAtuador
        {
            get => estadoBotaoAtuador;
            set => Definir(ref estadoBotaoAtuador, value);
        }

        /// <summary>
        /// The comparison is exact string equality, so a Tipo spelled any other way, such as
        /// "Secao" without the accent, falls out of every group.
        /// </summary>
        private IList<EnderecoEletronica> DoTipo(string tipo) => ListaDeEnderecoEletronica.Where(endereco => endereco.Tipo == tipo).ToList();

        /// <summary>
        /// A row of the table with values fixed in its constructor; within a kind the module
        /// address is shared (all four sections use 215498) and the output address counts up from
        /// 1.
        /// </summary>
        public class EnderecoEletronica
        {
            public EnderecoEletronica(string tipo, string componente, int enderecoModulo, int enderecoSaida, string mapaCabo)
            {
                Tipo = tipo;
                Componente = componente;
                EnderecoModulo = enderecoModulo;
                EnderecoSaida = enderecoSaida;
                MapaCabo = mapaCabo;
            }

            public string Tipo { get; }
            public string Componente { get; }
            public int EnderecoModulo { get; }
            public int EnderecoSaida { get; }
            public string MapaCabo { get; }
        }
    }
}
