/*
 * PropostaRefinParcela is one installment of a refinanced contract, tied to its contract by
 * NumeroContrato. It carries the number, value, balance, due date and confirmed value.
 * PropostaRefinParcelas is a plain List of these installments.
 */
using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe PropostaRefinParcela

    [Serializable]
    public class PropostaRefinParcela
    {
        public string NumeroContrato { get; set; }
        public int NumeroParcela { get; set; }
        public double ValorParcela { get; set; }
        public double SaldoParcela { get; set; }
        public DateTime DataDeVencimento { get; set; }
        public double ValorConfirmado { get; set; }
        /// <summary>
        /// Nullable int, so null (no code) is distinct from a code of 0.
        /// </summary>
        public int? CodigoBaixa { get; set; }
    }

    #endregion

    #region Classe PropostaRefinParcelas

    [Serializable]
    public class PropostaRefinParcelas : List<PropostaRefinParcela>
    {
        /// <summary>
        /// Construtor vazio (para outras peneiras...)
        /// </summary>
        public PropostaRefinParcelas() : base() { }
    }

    #endregion
}
