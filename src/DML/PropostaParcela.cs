/*
 * PropostaParcela is one serializable installment that implements IPropostaParcela: its number,
 * due date, amounts, two interest dates and a title number. PropostaParcelas is a plain List of
 * installments. The installment value and its principal, interest and IOC parts are stored
 * separately and are never summed or checked here.
 */
using System;
using System.Collections.Generic;
using IXTEREN.Padrao.Interfaces;

namespace IXTEREN.Cartao.DML
{
    #region Classe PropostaParcela

    [Serializable]
    public class PropostaParcela : IPropostaParcela
    {
        public int NumeroParcela { get; set; }
        public DateTime DataVencimento { get; set; }
        public double ValorParcela { get; set; }
        public double ValorPrincipal { get; set; }
        public double ValorJuros { get; set; }
        public double ValorIOC { get; set; }
        /// <summary>
        /// Unset interest dates stay at DateTime.MinValue, which is indistinguishable from a real
        /// date equal to that value.
        /// </summary>
        public DateTime DataJuros1 { get; set; }
        public DateTime DataJuros2 { get; set; }
        public string NumeroTitulo { get; set; }
    }

    #endregion

    #region Classe PropostaParcelas

    [Serializable]
    public class PropostaParcelas : List<PropostaParcela>
    {
        /// <summary>
        /// Construtor vazio (para outras peneiras...)
        /// </summary>
        public PropostaParcelas() : base() { }
    }

    #endregion
}
