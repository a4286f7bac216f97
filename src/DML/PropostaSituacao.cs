/*
 * Serializable data holders for one situation record of a proposal and for a list of such records.
 * They carry values set elsewhere and hold no logic. The two nested objects are created with each
 * instance, so a newly built record has MotivoRecusa and Acoes not null until a caller assigns
 * null.
 */
using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe PropostaSituacao

    [Serializable]
    public class PropostaSituacao
    {
        public int NumeroProposta { get; set; }
        public int Sequencial { get; set; }
        public TiposCartao.TipoSituacaoProposta SituacaoProposta { get; set; }
        public DateTime DataSituacao { get; set; }
        public int CodigoUsuario { get; set; }
        public string LoginUsuario { get; set; }
        /// <summary>
        /// Created here so callers can set its fields without a null check. Binary serialization of
        /// a record also serializes this object, so its type has to be serializable too.
        /// </summary>
        public MotivoRecusa MotivoRecusa { get; set; } = new MotivoRecusa();
        public int NumeroAtividade { get; set; }
        public int Fase { get; set; }
        public TiposCartao.TipoAcaoEsteira AcaoEsteira { get; set; }
        public string DescricaoAtividade { get; set; }
        public string DescricaoVisualizacaoExterna { get; set; }
        public bool OcultaUsuarioExterno { get; set; }
        public bool PermiteRetornoFluxo { get; set; }
        public bool PermiteAprovacaoConsecutiva { get; set; }
        public PropostaSituacaoAcoes Acoes { get; set; } = new PropostaSituacaoAcoes();
    }

    #endregion

    #region Classe PropostasSituacao

    [Serializable]
    public class PropostasSituacao : List<PropostaSituacao>
    {
        /// <summary>
        /// Construtor vazio (para outras peneiras...)
        /// </summary>
        public PropostasSituacao() : base() { }
    }

    #endregion
}
