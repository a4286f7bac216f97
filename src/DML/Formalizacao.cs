/*
 * Serializable setup for one formalization, plus a list type. It holds names, the document type,
 * template and folder ids as strings, which captures to take (selfie, identity document, liveness)
 * and its tags.
 */
using System;
using System.Collections.Generic;
using IXTEREN.Padrao.Tipos;

namespace IXTEREN.Cartao.DML
{
    #region Classe Formalizacao

    [Serializable]
    public class Formalizacao
    {
        public int IDFormalizacao { get; set; }
        public string NomeFormalizacao { get; set; }
        public string NomeDocumento { get; set; }
        public string TipoDocumento { get; set; }
        public string IDTemplate { get; set; }
        public string IDPasta { get; set; }
        public bool CapturarSelfie { get; set; }
        public bool CapturarDocumentoIdentificacao { get; set; }
        public bool CapturarLiveness { get; set; }
        public string LoginUsuario { get; set; }
        public string DocumentoAdicional { get; set; }
        /// <summary>
        /// FormalizacaoTAGs has no initializer here, so TAGs is null until assigned; each tag in it
        /// also carries its own IDFormalizacao.
        /// </summary>
        public FormalizacaoTAGs TAGs { get; set; }
    }

    #endregion

    #region Classe Formalizacoes

    [Serializable]
    public class Formalizacoes : List<Formalizacao>
    {
        /// <summary>
        /// Construtor vazio (para outras peneiras...)
        /// </summary>
        public Formalizacoes() : base() { }
    }

    #endregion
}
