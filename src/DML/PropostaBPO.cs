/*
 * PropostaBPO is a serializable record identified by NumeroProposta and Sequencial, carrying an
 * averbação situation, the averaged value, a message, ADE and loan codes, and a request time.
 * PropostasBPO is a plain List of them. Nothing enforces that the number and sequence pair is
 * unique.
 */
using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe PropostaBPO

    [Serializable]
    public class PropostaBPO
    {
        public int NumeroProposta { get; set; }
        public int Sequencial { get; set; }
        public string Login { get; set; }
        public TiposCartao.BPOSituacaoAverbacao SituacaoAverbacao { get; set; }
        public double ValorAverbado { get; set; }
        public string Mensagem { get; set; }
        public string ADE { get; set; }
        public string CodigoEmprestimo { get; set; }
        /// <summary>
        /// A DateTime that is never set keeps DateTime.MinValue, so an unassigned request time
        /// cannot be told apart from that value.
        /// </summary>
        public DateTime DataHoraSolicitacao { get; set; }
    }

    #endregion

    #region Classe PropostasBPO

    [Serializable]
    public class PropostasBPO : List<PropostaBPO>
    {
        /// <summary>
        /// Construtor vazio (para outras peneiras...)
        /// </summary>
        public PropostasBPO() : base() { }
    }

    #endregion
}
