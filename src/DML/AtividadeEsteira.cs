/*
 * Serializable description of one activity in a workflow (esteira), plus a list type for many. The
 * activity sits in a numbered phase of its esteira and carries flags that govern approval, return
 * to an earlier step and batch handling.
 */
using System;
using System.Collections.Generic;
using IXTEREN.Padrao.DML;

namespace IXTEREN.Cartao.DML
{
    #region Classe AtividadeEsteira

    [Serializable]
    public class AtividadeEsteira
    {
        public int CodigoEsteira { get; set; }
        public int NumeroAtividade { get; set; }
        public string DescricaoAtividade { get; set; }
        public string DescricaoVisualizacaoExterna { get; set; }
        public bool OcultaUsuarioExterno { get; set; }
        public int NumeroFase { get; set; }
        /// <summary>
        /// The process uses the card enum TiposCartao, while the action fields below use Tipos from
        /// IXTEREN.Padrao.DML.
        /// </summary>
        public TiposCartao.ProcessoEsteira ProcessoEsteira { get; set; }
        public Tipos.TipoAcaoProcessoEsteira AcaoProcessoEsteira { get; set; }
        /// <summary>
        /// Three parallel groups follow, marked APR, REP and PEN, each naming activities and a
        /// situation as strings; REP and PEN each have their own action field just before their
        /// group.
        /// </summary>
        public string AtividadeAPR { get; set; }
        public string AtividadeAPRF { get; set; }
        public string SituacaoAPR { get; set; }
        public Tipos.TipoAcaoProcessoEsteira AcaoRepProcessoEsteira { get; set; }
        public string AtividadeREP { get; set; }
        public string SituacaoREP { get; set; }
        public Tipos.TipoAcaoProcessoEsteira AcaoPenProcessoEsteira { get; set; }
        public string AtividadePEN { get; set; }
        public string SituacaoPEN { get; set; }
        public bool ValidaFase { get; set; }
        public bool ValidaAlcada { get; set; }
        public bool PermiteAprovacaoConsecutiva { get; set; }
        public bool PermiteRetornoFluxo { get; set; }
        public bool PermiteProcessamentoEmLote { get; set; }
        /// <summary>
        /// Kept as text, so any time format is left to whoever writes and reads it.
        /// </summary>
        public string HoraMaximaAprovacao { get; set; }
        public string ScriptAprovacao { get; set; }
        public int CodigoUsuario { get; set; }
    }

    #endregion

    #region Classe AtividadesEsteira

    [Serializable]
    public class AtividadesEsteira : List<AtividadeEsteira>
    {
        /// <summary>
        /// Construtor vazio (para outras peneiras...)
        /// </summary>
        public AtividadesEsteira() : base() { }
    }

    #endregion
}
