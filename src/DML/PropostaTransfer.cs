/*
 * Serializable data holder for values tied to one proposal number, plus a list type of them with
 * no extra behavior. Amounts are double, while codes and the bank, branch and account fields are
 * strings, so leading zeros in those values survive as given.
 */
using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe PropostaTransfer

    [Serializable]
    public class PropostaTransfer
    {
        public int NumeroProposta { get; set; }
        public int NumeroLiberacao { get; set; }
        public string CodigoBanco { get; set; }
        public string NumeroContrato { get; set; }
        public double ValorPMT { get; set; }
        public string LinhaDigitavel { get; set; }
        /// <summary>
        /// An unset DateTime is DateTime.MinValue, not null, so an absent due date can't be told
        /// apart from that value.
        /// </summary>
        public DateTime DataVencimentoBoleto { get; set; }
        public double ValorBoleto { get; set; }
        public string CodigoDesconto { get; set; }
        public int Prazo { get; set; }
        public int CodigoHistoricoLiberacao { get; set; }
        public string TransfBanco { get; set; }
        public string TransfAgencia { get; set; }
        public string TransfConta { get; set; }
        public string TransfDVConta { get; set; }
        public string TipoHistoricoLiberacao { get; set; }
        public string DescricaoHistoricoLiberacao { get; set; }
    }

    #endregion

    #region Classe PropostasTransfer

    [Serializable]
    public class PropostasTransfer : List<PropostaTransfer>
    {
        /// <summary>
        /// Construtor vazio (para outras peneiras...)
        /// </summary>
        public PropostasTransfer() : base() { }
    }

    #endregion
}
