using IXTEREN.Padrao.Tipos;
using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe DocumentoObrigatorio

    /// <summary>
    /// Required document with its list of detail rows; Detalhes is not created automatically and
    /// may be null.
    /// </summary>
    [Serializable]
    public class DocumentoObrigatorio
    {
        public int ID { get; set; }
        public String Nome{ get; set; }
        public DateTime DataCadastro { get; set; }
        public int CodigoUsuarioCadastro { get; set; }
        public DocumentoDetalhes Detalhes { get; set; }

    }

    #endregion

    #region Classe DocumentosObrigatorios

    /// <summary>
    /// Coleção de Documentos Obrigatórios
    /// </summary>
    [Serializable]
    public class DocumentosObrigatorios : List<DocumentoObrigatorio>
    {
        /// <summary>
        /// Construtor vazio (para outras peneiras...)
        /// </summary>
        public DocumentosObrigatorios() : base() { }
        /// <summary>
        /// Construtor
        /// </summary>
        /// <param name="pList"></param>
        public DocumentosObrigatorios(List<DocumentoObrigatorio> pList) : base(pList) { }
    }

    #endregion

    #region Classe DocumentoDetalhe

    [Serializable]    
    public class DocumentoDetalhe
    {
        /// <summary>
        /// One document type inside a required document; Obrigatorio marks it as mandatory, and
        /// SituacaoEsteira is free text.
        /// </summary>
        public int ID { get; set; }
        public TipoDocumento TipoDocumento { get; set; } 
        public bool Obrigatorio { get; set; }
        public string SituacaoEsteira { get; set; }
    }

    #endregion

    #region Classe DocumentoDetalhes

    /// <summary>
    /// Coleção de Detalhes dos Documentos
    /// </summary>
    [Serializable]
    public class DocumentoDetalhes : List<DocumentoDetalhe>
    {
        /// <summary>
        /// Construtor vazio (para outras peneiras...)
        /// </summary>
        public DocumentoDetalhes() : base() { }
        /// <summary>
        /// Construtor
        /// </summary>
        /// <param name="pList"></param>
        public DocumentoDetalhes(List<DocumentoDetalhe> pList) : base(pList) { }
    }

    #endregion
}
