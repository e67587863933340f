// Stand-in for the Verion framework's message bus and login session. The bus hands each message
// to the machine stand-in (Maquina/MaquinaSprayer.cs) and returns its answer.
using System;
using System.Threading;
using System.Threading.Tasks;
using Verion.Maquina;

namespace Verion.Domain.Application.Messaging
{
    /// <summary>A message sent to the machine, answered with a TResposta.</summary>
    public abstract class Mensagem<TResposta>
    {
        internal abstract TResposta Entregar(MaquinaSprayer maquina);
    }

    public class Bus
    {
        public Bus(MaquinaSprayer maquina)
        {
            Maquina = maquina;
        }

        public MaquinaSprayer Maquina { get; }

        public Task<TResposta> Send<TResposta>(Mensagem<TResposta> message, CancellationToken cancellationToken = default)
        {
            cancellationToken.ThrowIfCancellationRequested();
            return Task.FromResult(message.Entregar(Maquina));
        }
    }
}

namespace Verion.Aplicacao.Login.Aplicacao.Login
{
    /// <summary>The operator's session on this tablet, with the identity it is known by on the machine.</summary>
    public class SessaoUsuario
    {
        public SessaoUsuario(Guid identidadeDispositivo)
        {
            IdentidadeDispositivo = identidadeDispositivo;
        }

        public Guid IdentidadeDispositivo { get; }
    }
}
