/*
 * Serializable template with a code, a name and its HTML content held as one string.
 */
using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe TemplateDocumento

    [Serializable]
    public class TemplateDocumento
    {
        public int Codigo { get; set; }
        public string Nome { get; set; }
        public string ConteudoHtml { get; set; }
    }

    #endregion
}
