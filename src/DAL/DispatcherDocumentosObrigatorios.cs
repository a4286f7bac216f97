using IXTEREN.Cartao.DML;
using IXTEREN.Util.DAL;
using static IXTEREN.Cartao.DML.TiposCartao;
using IXTEREN.Padrao.Tipos;
using IXTEREN.Acesso;
using System.Data;
using System;

namespace IXTEREN.Cartao.DAL
{
    internal class DispatcherDocumentosObrigatorios : DispatcherBaseJD, IDispatcherDocumentosObrigatorios
    {
        private const string PROC_DOCUMENTOS_OBRIGATORIOS_CONSULTAR = "IXTEREN_SP_DOCUMENTOS_OBRIGATORIOS_CONSULTAR";
        private const string PROC_DOCUMENTOS_OBRIGATORIOS_LISTA = "IXTEREN_SP_DOCUMENTOS_OBRIGATORIOS_LISTA";
        private const string PROC_DOCUMENTOS_OBRIGATORIOS_ALTERAR = "IXTEREN_SP_DOCUMENTOS_OBRIGATORIOS_ALTERAR";
        private const string PROC_DOCUMENTOS_OBRIGATORIOS_INCLUIR = "IXTEREN_SP_DOCUMENTOS_OBRIGATORIOS_INCLUIR";

        private const string PROC_DOCUMENTOS_OBRIGATORIOS_DETALHES_CONSULTAR = "IXTEREN_SP_DOCUMENTOS_OBRIGATORIOS_DETALHES_CONSULTAR";
        private const string PROC_DOCUMENTOS_OBRIGATORIOS_DETALHES_INCLUIR = "IXTEREN_SP_DOCUMENTOS_OBRIGATORIOS_DETALHES_INCLUIR";
        private const string PROC_DOCUMENTOS_OBRIGATORIOS_DETALHES_EXCLUIR = "IXTEREN_SP_DOCUMENTOS_OBRIGATORIOS_DETALHES_EXCLUIR";

        private const string PROC_DOCUMENTOS_OBRIGATORIOS_HIST_INCLUIR = "IXTEREN_SP_DOCUMENTOS_OBRIGATORIOS_HIST_INCLUIR";
        private const string PROC_DOCUMENTOS_OBRIGATORIOS_DETALHES_HIST_INCLUIR = "IXTEREN_SP_DOCUMENTOS_OBRIGATORIOS_DETALHES_HIST_INCLUIR";

        #region Métodos

        /// <summary>
        /// Consulta um documento obrigatório.
        /// </summary>
        /// <param name="pID">ID do documento obrigatório.</param>
        /// <returns>Documento com os dados consultados.</returns>
        public DocumentoObrigatorio ConsultarDocumentoObrigatorio(int pID)
        {
            object[] vParams = { pID };
            DataSet ds = AcessoTabelasIXTEREN.ObterRegistros(PROC_DOCUMENTOS_OBRIGATORIOS_CONSULTAR, ref vParams);
            DocumentoObrigatorio docObrigatorio = new DocumentoObrigatorio();
            // Tables[0] is read without a null or count check, so a result with no tables throws
            // instead of giving an empty document.
            if (ds.Tables[0].Rows.Count > 0)
            {
                // Only the first row is used; when nothing is found, an empty DocumentoObrigatorio
                // with ID 0 comes back.
                docObrigatorio = PreencherDataSetDocumentosObrigatorios(ds.Tables[0].Rows[0]);
            }
            return docObrigatorio;
        }

        /// <summary>
        /// Consulta lista de documentos obrigatório.
        /// </summary>
        /// <param name="pNome">Nome do documento para consulta.</param>
        /// <returns>Lista de documentos com os dados consultados.</returns>
        public DocumentosObrigatorios ConsultarListaDocumentosObrigatorios(string pNome)
        {
            object[] vParams = { pNome };
            DataSet ds = AcessoTabelasIXTEREN.ObterRegistros(PROC_DOCUMENTOS_OBRIGATORIOS_LISTA, ref vParams);
            DocumentosObrigatorios docObrigatorio = new DocumentosObrigatorios();
            if (ds.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    docObrigatorio.Add(PreencherDataSetDocumentosObrigatorios(dr));
                }
            }
            return docObrigatorio;
        }

        /// <summary>
        /// Inclui um registro na estrutura TB050
        /// </summary>
        /// <param name="pNome">Nome do documento obrigatório</param>
        /// <param name="pCodigoUsuario">Código do usuário do cadastro</param>
        public int IncluirDocumentosObrigatorios(string pNome, int pCodigoUsuario)
        {
            // The last slot, starting at 0, is read back after the call as the new id, so the
            // procedure must write its output there.
            object[] vParams = { pNome, DateTime.Now, pCodigoUsuario, 0 };
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_DOCUMENTOS_OBRIGATORIOS_INCLUIR, ref vParams);

            // Relies on the access layer copying output values back into the array passed by
            // reference; if it does not, the result is always 0.
            return Convert.ToInt32(vParams[vParams.Length - 1]);
        }

        /// <summary>
        /// Altera um registro na estrutura TB050
        /// </summary>
        /// <param name="pID">ID do documento obrigatório</param>
        /// <param name="pNome">Nome do documento obrigatório</param>
        public void AlterarDocumentosObrigatorios(int pID, string pNome)
        {
            object[] vParams = { pID, pNome };
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_DOCUMENTOS_OBRIGATORIOS_ALTERAR, ref vParams);
        }

        /// <summary>
        /// Inclui um registro na estrutura TB051
        /// </summary>
        /// <param name="pID">ID do documento obrigatório</param>
        public void IncluirDocumentosObrigatoriosDetalhes(int pID, TipoDocumento pTipoDoc, bool pObrigatorio, string pSituacaoEsteira)
        {
            // Mandatory flag stored as "S" or "N"; the document type is sent as its integer code.
            object[] vParams = { pID, ConverterTipoDocumentoInt(pTipoDoc), pObrigatorio ? "S" : "N", pSituacaoEsteira };
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_DOCUMENTOS_OBRIGATORIOS_DETALHES_INCLUIR, ref vParams);
        }

        /// <summary>
        /// Exclui todos os registros na estrutura TB051
        /// </summary>
        /// <param name="pID">ID do documento obrigatório</param>
        public void ExcluirDocumentosObrigatoriosDetalhes(int pID)
        {
            // Removes every detail of the document, so callers replacing details delete first and
            // then insert each one again.
            object[] vParams = { pID };
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_DOCUMENTOS_OBRIGATORIOS_DETALHES_EXCLUIR, ref vParams);
        }

        /// <summary>
        /// Consulta um documento detalhes.
        /// </summary>
        /// <param name="pID">ID do documento obrigatório.</param>
        /// <returns>Documento com os dados consultados.</returns>
        public DocumentoDetalhes ConsultarDocumentoDetalhes(int pID)
        {
            object[] vParams = { pID };
            DataSet ds = AcessoTabelasIXTEREN.ObterRegistros(PROC_DOCUMENTOS_OBRIGATORIOS_DETALHES_CONSULTAR, ref vParams);
            DocumentoDetalhes docDetalhes = new DocumentoDetalhes();
            if (ds.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                    docDetalhes.Add(PreencherDataSetDocumentoDetalhes(dr));
            }
            return docDetalhes;
        }

        /// <summary>
        /// Preenche uma entidade de Documento Obrigatorio.
        /// </summary>
        /// <param name="dr">Objeto com os dados a serem convertidos em um modelo.</param>
        /// <returns>Documento Obrigatorio preenchido.</returns>
        public DocumentoObrigatorio PreencherDataSetDocumentosObrigatorios(DataRow dr)
        {
            // Direct casts: a null column throws here rather than taking a default.
            return new DocumentoObrigatorio()
            {
                ID = Convert.ToInt32(dr["DOID"]),
                Nome = Convert.ToString(dr["DONOME"]),
                DataCadastro = Convert.ToDateTime(dr["DODTCAD"]),
                CodigoUsuarioCadastro = Convert.ToInt32(dr["DOUSUCAD"]),
            };
        }

        /// <summary>
        /// Preenche uma entidade de Documento Detalhe.
        /// </summary>
        /// <param name="dr">Objeto com os dados a serem convertidos em um modelo.</param>
        /// <returns>Documento Detalhe preenchido.</returns>
        public DocumentoDetalhe PreencherDataSetDocumentoDetalhes(DataRow dr)
        {
            return new DocumentoDetalhe()
            {
                ID = Convert.ToInt32(dr["CDID"]),
                TipoDocumento = ConverterTipoDocumento(Convert.ToInt32(dr["CDTIPODOC"])),
                Obrigatorio = Convert.ToString(dr["CDOBRIGATORIO"]) == "S",
                SituacaoEsteira = Convert.ToString(dr["CDSITUESTEIRA"])
            };
        }

        /// <summary>
        /// Inclui um registro na estrutura TB050 - Histórico
        /// </summary>
        /// <param name="pID">ID do DocumentoObrigatorio original</param>
        /// <param name="pUsuarioAlteracao">Login do Usuário</param>
        /// <returns></returns>
        public int IncluirHistoricoDocumentosObrigatorios(int pID, int pUsuarioAlteracao)
        {
            // Same output pattern as the insert: the final slot returns the history sequence,
            // which is then passed as pNrSeq to the detail history insert.
            object[] vParams = { pID, DateTime.Now, pUsuarioAlteracao, 0 };
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_DOCUMENTOS_OBRIGATORIOS_HIST_INCLUIR, ref vParams);

            return Convert.ToInt32(vParams[vParams.Length - 1]);
        }

        /// <summary>
        /// Inclui um registro na estrutura TB051 - Histórico
        /// </summary>
        /// <param name="pID">ID do DocumentoObrigatorio original</param>
        /// <param name="pNrSeq">SEQ do Detalhe na TB050_Hist</param>
        public void IncluirHistoricoDocumentosObrigatoriosDetalhes(int pID, int pNrSeq)
        {
            // Must run after IncluirHistoricoDocumentosObrigatorios, using the sequence it
            // returned.
            object[] vParams = { pID, pNrSeq };
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_DOCUMENTOS_OBRIGATORIOS_DETALHES_HIST_INCLUIR, ref vParams);
        }

        #endregion
    }
}
