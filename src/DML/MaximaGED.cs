/*
 * Serializable mapping from a card proposal type and a document type to a bank sequential number,
 * plus a list type.
 */
using System;
using System.Collections.Generic;
using IXTEREN.Padrao.Tipos;

namespace IXTEREN.Cartao.DML
{
    #region Classe MaximaGED

    [Serializable]
    public class MaximaGED
    {
        public TiposCartao.TipoProposta TipoProposta { get; set; }
        /// <summary>
        /// TipoDocumento resolves through the IXTEREN.Padrao.Tipos using, not through TiposCartao.
        /// </summary>
        public TipoDocumento TipoDocumento { get; set; }
        public int SequencialBanco { get; set; }
    }

    #endregion

    #region Classe MaximaGEDLista

    [Serializable]
    public class MaximaGEDLista : List<MaximaGED>
    {
        /// <summary>
        /// Construtor vazio (para outras peneiras...)
        /// </summary>
        public MaximaGEDLista() : base() { }
    }

    #endregion
}
