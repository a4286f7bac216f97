/*
 * Serializable bank entry, plus a list type. It holds the bank's identity, a digital-bank flag, an
 * account whose agency and number keep their check digits apart, an operation code, and permission
 * and active flags.
 */
using System;
using System.Collections.Generic;
using IXTEREN.Padrao.DML;

namespace IXTEREN.Cartao.DML
{
    #region Classe MaximaBanco

    [Serializable]
    public class MaximaBanco
    {
        public string NumeroBanco { get; set; }
        public string NomeBanco { get; set; }
        public string CNPJ { get; set; }
        public bool BancoDigital { get; set; }
        /// <summary>
        /// The account type uses the shared Tipos enum from IXTEREN.Padrao.DML, while the codes and
        /// check digits stay strings.
        /// </summary>
        public Tipos.TipoConta TipoConta { get; set; }
        public string Agencia { get; set; }
        public string AgenciaDV { get; set; }
        public string Conta { get; set; }
        public string ContaDV { get; set; }
        public string CodigoOperacao { get; set; }
        public bool PermiteTransfer { get; set; }
        public bool Ativo { get; set; }
        public bool PermitePagamentoOperacao { get; set; }
    }

    #endregion

    #region Classe MaximaBancos

    [Serializable]
    public class MaximaBancos : List<MaximaBanco>
    {
        /// <summary>
        /// Construtor vazio (para outras peneiras...)
        /// </summary>
        public MaximaBancos() : base() { }
    }

    #endregion
}
