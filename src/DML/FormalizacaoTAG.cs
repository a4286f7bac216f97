/*
 * Serializable key attached to a formalization by IDFormalizacao, plus the FormalizacaoTAGs list
 * that Formalizacao holds in TAGs.
 */
using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe FormalizacaoTAG

    [Serializable]
    public class FormalizacaoTAG
    {
        public int IDFormalizacao { get; set; }
        /// <summary>
        /// Only the key text; no value is stored alongside it.
        /// </summary>
        public string Chave { get; set; }
    }

    #endregion

    #region Classe FormalizacaoTAGs

    [Serializable]
    public class FormalizacaoTAGs : List<FormalizacaoTAG>
    {
        /// <summary>
        /// Construtor vazio (para outras peneiras...)
        /// </summary>
        public FormalizacaoTAGs() : base() { }
    }

    #endregion
}
