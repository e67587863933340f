// Stand-in for the Verion framework's sprayer messages and data: what Sprayer sends to the machine.
using System;
using Verion.Domain.Application.Messaging;
using Verion.Maquina.Capacidade.Aplicativos.Mensagens.ModuloPulverizacao.AplicativoSprayer.Dados;

namespace Verion.Maquina.Capacidade.Aplicativos.Mensagens.ModuloPulverizacao.AplicativoSprayer
{
    public enum AvisosSprayer
    {
        Nenhum = 0,
        None = Nenhum,
        NENHUM = Nenhum,
        ConfiguracaoRecusada = 1
    }

    public abstract class AlterarPulverizacao : Mensagem<AvisosSprayer>
    {
        protected AlterarPulverizacao(Guid identidadeDispositivo, Pulverizacao pulverizacao)
        {
            IdentidadeDispositivo = identidadeDispositivo;
            Pulverizacao = pulverizacao;
        }

        public Guid IdentidadeDispositivo { get; }

        public Pulverizacao Pulverizacao { get; }

        internal override AvisosSprayer Entregar(MaquinaSprayer maquina)
            => maquina.AlterarPulverizacao(IdentidadeDispositivo, Pulverizacao);
    }

    public class AlterarPulverizacaoComRetornoCalibrado : AlterarPulverizacao
    {
        public AlterarPulverizacaoComRetornoCalibrado(Guid identidadeDispositivo, PulverizacaoComRetornoCalibrado pulverizacao)
            : base(identidadeDispositivo, pulverizacao)
        {
        }
    }

    public class AlterarPulverizacaoSemRetornoCalibrado : AlterarPulverizacao
    {
        public AlterarPulverizacaoSemRetornoCalibrado(Guid identidadeDispositivo, PulverizacaoSemRetornoCalibrado pulverizacao)
            : base(identidadeDispositivo, pulverizacao)
        {
        }
    }

    public class AlterarPulverizacaoSimulado : AlterarPulverizacao
    {
        public AlterarPulverizacaoSimulado(Guid identidadeDispositivo, PulverizacaoSimulado pulverizacao)
            : base(identidadeDispositivo, pulverizacao)
        {
        }
    }
}

namespace Verion.Maquina.Capacidade.Aplicativos.Mensagens.ModuloPulverizacao.AplicativoSprayer.Dados
{
    /// <summary>The spraying configuration, common to every controller type.</summary>
    public abstract class Pulverizacao
    {
        public bool InstalacaoGuiaDeNavegacao { get; set; }
        public bool InstalacaoPilotoAutomatico { get; set; }
        public bool InstalacaoBotoeiraTrabalho { get; set; }
        public bool InstalacaoSimularVelocidadeNoStart { get; set; }
        public bool SecoesDeslocamentoDaSecaoCentral { get; set; }
    }

    public class PulverizacaoComRetornoCalibrado : Pulverizacao
    {
    }

    public class PulverizacaoSemRetornoCalibrado : Pulverizacao
    {
    }

    public class PulverizacaoSimulado : Pulverizacao
    {
    }
}
