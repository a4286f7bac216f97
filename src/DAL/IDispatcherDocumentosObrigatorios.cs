/*
 * Declares the data access for named sets of required documents. Each set is keyed by pID and
 * holds one detail per document type with a mandatory flag and a pipeline situation string.
 * Changes are recorded as history entries.
 */
using IXTEREN.Cartao.DML;
using System.Data;

namespace IXTEREN.Cartao.DAL
{
    internal interface IDispatcherDocumentosObrigatorios
    {
        DML.DocumentoObrigatorio PreencherDataSetDocumentosObrigatorios(DataRow dr);
        DML.DocumentoDetalhe PreencherDataSetDocumentoDetalhes(DataRow dr);
        int IncluirDocumentosObrigatorios(string pNome, int pCodigoUsuario);
        void AlterarDocumentosObrigatorios(int pID, string pNome);
        /// <summary>
        /// Each detail carries the parent pID, a TipoDocumento, a mandatory flag and a pipeline
        /// situation string.
        /// </summary>
        void IncluirDocumentosObrigatoriosDetalhes(int pID, Padrao.Tipos.TipoDocumento pTipoDoc, bool pObrigatorio, string pSituacaoEsteira);
        int IncluirHistoricoDocumentosObrigatorios(int pID, int pUsuarioAlteracao);
        void IncluirHistoricoDocumentosObrigatoriosDetalhes(int pID, int pNrSeq);
        DML.DocumentosObrigatorios ConsultarListaDocumentosObrigatorios(string pNome);
        DML.DocumentoObrigatorio ConsultarDocumentoObrigatorio(int pID);
        DML.DocumentoDetalhes ConsultarDocumentoDetalhes(int pID);
        /// <summary>
        /// Takes only the parent pID, not a document type.
        /// </summary>
        void ExcluirDocumentosObrigatoriosDetalhes(int pID);
    }
}
