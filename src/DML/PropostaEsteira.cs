/*
 * PropostaEsteira is a flat, serializable snapshot of one proposal as seen in an esteira. It holds
 * identifiers, client and user names, money amounts, terms, the current situation, the activity
 * and phase, and display flags. PropostasEsteira is a plain List of these snapshots. No property
 * is computed from another, so every value is only as consistent as the code that fills it.
 * Numeric fields default to 0, strings to null and dates to DateTime.MinValue.
 */
using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe PropostaEsteira

    [Serializable]
    public class PropostaEsteira
    {
        public int NumeroProposta { get; set; }
        public string NumeroContrato { get; set; }
        public string NumeroContratoExterno { get; set; }
        public int CodigoCliente { get; set; }
        public int CodigoProponente { get; set; }
        public string NomeCliente { get; set; }
        public string CPFCliente { get; set; }
        public string NumeroBeneficio { get; set; }
        /// <summary>
        /// ValorSolicitado, ValorSolicitadoCliente and ValorFinanciado are separate doubles. This
        /// class neither derives one from another nor checks them against each other.
        /// </summary>
        public double ValorSolicitado { get; set; }
        public double ValorSolicitadoCliente { get; set; }
        public double ValorFinanciado { get; set; }
        public double ValorSaque { get; set; }
        public double ValorLimiteSaque { get; set; }
        public double PMTSaque { get; set; }
        public int PrazoSaque { get; set; }
        public int Prazo { get; set; }
        public double ValorParcela { get; set; }
        /// <summary>
        /// SituacaoProposta and SituacaoPropostaString are assigned separately, and nothing here
        /// keeps the text in step with the enum value.
        /// </summary>
        public TiposCartao.TipoSituacaoProposta SituacaoProposta { get; set; }
        public string SituacaoPropostaString { get; set; }
        public DateTime DataCadastro { get; set; }
        public DateTime DataAlteracao { get; set; }
        public string LoginUsuario { get; set; }
        public string NomeUsuarioDigitador { get; set; }
        public string NomeEsteira { get; set; }
        public int NumeroAtividade { get; set; }
        public string DescricaoAtividade { get; set; }
        public string DescricaoVisualizacaoExterna { get; set; }
        public bool OcultaUsuarioExterno { get; set; }
        public int FaseEsteira { get; set; }
        /// <summary>
        /// This value can be passed to GetPermiteAlterarProcessamentoEmLote or
        /// GetPermiteAlterarRetornoDeFluxo. Both look up the enum field whose name matches
        /// ToString(), so a value that matches no named member makes both return false.
        /// </summary>
        public TiposCartao.ProcessoEsteira ProcessoEsteira { get; set; }
        public string NomeEmpregador { get; set; }
        public string NomePromotora { get; set; }
        public string TipoProposta { get; set; }
        public string TipoProduto { get; set; }
        public string NomeProduto { get; set; }
        /// <summary>
        /// PropostaBloqueada and OcultaUsuarioExterno default to false, so a snapshot built without
        /// setting them shows an unblocked proposal that is visible to external users.
        /// </summary>
        public bool PropostaBloqueada { get; set; }
        public DateTime Data1VctoBoleto { get; set; }
        public string URLFormalizacao { get; set; }
    }

    #endregion

    #region Classe PropostasEsteira

    [Serializable]
    public class PropostasEsteira : List<PropostaEsteira>
    {
        /// <summary>
        /// Construtor vazio (para outras peneiras...)
        /// </summary>
        public PropostasEsteira() : base() { }
    }

    #endregion
}
