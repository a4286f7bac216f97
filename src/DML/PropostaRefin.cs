/*
 * PropostaRefin describes a contract considered for refinancing: contract numbers, client code,
 * CPF, matrícula, balance, installment value, counts of installments by state, a refin-total flag
 * and its installments. PropostasRefin is a plain List of these.
 */
using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe PropostaRefin

    [Serializable]
    public class PropostaRefin
    {
        public string NumeroContrato { get; set; }
        /// <summary>
        /// Here CodigoCliente is a string, while PropostaEsteira keeps CodigoCliente as an int, so
        /// copying between the two needs a conversion.
        /// </summary>
        public string CodigoCliente { get; set; }
        public string CPF { get; set; }
        public string Matricula { get; set; }
        public double Saldo { get; set; }
        public double ValorParcela { get; set; }
        /// <summary>
        /// The total, to-fall-due, overdue and open counts are stored separately, and nothing
        /// checks that they add up.
        /// </summary>
        public int QuantidadeDeParcelas { get; set; }
        public int QuantidadeParcAVencer { get; set; }
        public int QuantidadeParcVencidas { get; set; }
        public int QuantidadeParcAbertas { get; set; }
        public string NumeroContratoExterno { get; set; }
        /// <summary>
        /// Nullable, so null (not set) is distinct from false.
        /// </summary>
        public bool? IsRefinTotal { get; set; }
        /// <summary>
        /// Null until assigned, since no constructor creates the list.
        /// </summary>
        public PropostaRefinParcelas ParcelasRefin { get; set; }
    }

    #endregion

    #region Classe PropostasRefin

    [Serializable]
    public class PropostasRefin : List<PropostaRefin>
    {
        /// <summary>
        /// Construtor vazio (para outras peneiras...)
        /// </summary>
        public PropostasRefin() : base() { }
    }

    #endregion
}
