/*
 * Holds four independent string codes, one each for the Cliente, Transf, TransfCartaSaldo and
 * Refin cases. Nothing requires them to differ.
 */
using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe ParametrosCodigoLiberacao

    [Serializable]
    public class ParametrosCodigoLiberacao
    {
        public string CodigoLiberacaoCliente { get; set; }
        public string CodigoLiberacaoTransf { get; set; }
        public string CodigoLiberacaoTransfCartaSaldo { get; set; }
        public string CodigoLiberacaoRefin { get; set; }
    }

    #endregion
}
