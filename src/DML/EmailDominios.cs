using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe EmailDominio

    /// <summary>
    /// An allowed e-mail domain stored as plain text, with no normalization applied here, so
    /// matching against it must handle case and surrounding spaces itself.
    /// </summary>
    [Serializable]
    public class EmailDominio
    {
        /// <summary>
        /// Identificador do Banco de Dados da IXTEREN
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// Descrição do Domínio desejado
        /// </summary>
        public string Dominio { get; set; }
    }

    #endregion

    #region Classe EmailDominios

    /// <summary>
    /// Coleção de Domínios de Email
    /// </summary>
    [Serializable]
    public class EmailDominios : List<EmailDominio>
    {
        /// <summary>
        /// Construtor vazio (para outras peneiras...)
        /// </summary>
        public EmailDominios() : base() { }
        /// <summary>
        /// Construtor
        /// </summary>
        /// <param name="pList"></param>
        public EmailDominios(List<EmailDominio> pList) : base(pList) { }
    }

    #endregion
}
