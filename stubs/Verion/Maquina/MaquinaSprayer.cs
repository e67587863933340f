// Stand-in for the sprayer's controller (a device): it keeps the spraying configuration that each
// device sent and answers every change with no warning, unless a test asked for one.
using System;
using System.Collections.Generic;
using Verion.Maquina.Capacidade.Aplicativos.Mensagens.ModuloPulverizacao.AplicativoSprayer;
using Verion.Maquina.Capacidade.Aplicativos.Mensagens.ModuloPulverizacao.AplicativoSprayer.Dados;

namespace Verion.Maquina
{
    public class MaquinaSprayer
    {
        private readonly Dictionary<Guid, Pulverizacao> configuracoes = new Dictionary<Guid, Pulverizacao>();
        private AvisosSprayer proximoAviso = AvisosSprayer.Nenhum;

        /// <summary>The configuration that the device last sent, or null.</summary>
        public Pulverizacao ConfiguracaoDe(Guid identidadeDispositivo)
            => configuracoes.TryGetValue(identidadeDispositivo, out var pulverizacao) ? pulverizacao : null;

        /// <summary>The next change is refused with this warning.</summary>
        public void ResponderComAviso(AvisosSprayer aviso) => proximoAviso = aviso;

        internal AvisosSprayer AlterarPulverizacao(Guid identidadeDispositivo, Pulverizacao pulverizacao)
        {
            var aviso = proximoAviso;
            proximoAviso = AvisosSprayer.Nenhum;
            if (aviso == AvisosSprayer.Nenhum)
            {
                configuracoes[identidadeDispositivo] = pulverizacao;
            }

            return aviso;
        }
    }
}
