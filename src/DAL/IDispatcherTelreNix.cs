using System;
using System.Data;
using IXTEREN.Cartao.DML;
using static IXTEREN.Cartao.DML.TiposCartao;

namespace IXTEREN.Cartao.DAL
{
    /// <summary>
    /// Data access for the bank registry and for proposals registered with TelreNix.
    /// </summary>
    public interface IDispatcherTelreNix
    {
        /// <summary>
        /// The bank number is passed as a string here, while the paginated queries take it as an
        /// int.
        /// </summary>
        MaximaBanco ConsultaDadosBanco(string pNumeroBanco);
        /// <summary>
        /// Links an internal proposal to the proposal and contract numbers on the Maxima side,
        /// along with its status.
        /// </summary>
        void IncluirPropostaTelreNix(int pNumeroProposta, string pNumeroPropostaMaxima,
            string pNumeroContratoMaxima,
            string pLoginUsuario,
            DML.TiposCartao.TipoSituacaoProposta pSituacaoProposta);
        /// <summary>
        /// Flags such as digital bank, transfer permission, active and operation payment are passed
        /// as strings, not booleans.
        /// </summary>
        void IncluirBanco(string pNumeroBanco,
            string pNomeBanco,
            string pCNPJ,
            Padrao.DML.Tipos.TipoConta pTipoConta,
            string pAgencia,
            string pAgenciaDV,
            string pConta,
            string pContaDV,
            string pCodigoOperacao,
            string pBancoDigital,
            string pPermiteTransfer,
            string pAtivo,
            string pPermitePagamentoOperacao);

        /// <summary>
        /// Takes the same fields as IncluirBanco; the bank number identifies the record to change.
        /// </summary>
        void AlterarBanco(string pNumeroBanco,
            string pNomeBanco,
            string pCNPJ,
            Padrao.DML.Tipos.TipoConta pTipoConta,
            string pAgencia,
            string pAgenciaDV,
            string pConta,
            string pContaDV,
            string pCodigoOperacao,
            string pBancoDigital,
            string pPermiteTransfer,
            string pAtivo,
            string pPermitePagamentoOperacao);

        /// <summary>
        /// Returns the total row count for the same filters as the paginated list, so callers can
        /// compute the page count.
        /// </summary>
        int ConsultarBancos_QtdListaPaginada(int pNumeroBanco,
            string pNomeBanco);

        /// <summary>
        /// pStartRow and pMaxRows select the page; the filters should match the count query.
        /// </summary>
        MaximaBancos ConsultarBancos_ListaPaginada(int pNumeroBanco,
            string pNomeBanco,
            Int32 pStartRow,
            Int32 pMaxRows);
        /// <summary>
        /// Consulta os dados da proposta registrados no TelreNix
        /// </summary>
        /// <param name="pNumeroProposta"></param>
        /// <returns></returns>
        MaximaProposta ConsultarPropostaTelreNix(int pNumeroProposta);
        /// <summary>
        /// Método que busca o check list de documentos anexados na ficha do ged retornado do Maxima
        /// </summary>
        /// <param name="pTipoProposta"></param>
        /// <returns></returns>
        MaximaGEDLista ConsultarCheckListGEDMaxima(TiposCartao.TipoProposta pTipoProposta);
        /// <summary>
        /// Método que retorna todos os bancos registrados para ser utilizados na View do Controller AdmConsultasController.
        /// </summary>
        /// <param name="pLoginUsuario"></param>
        /// <returns></returns>
        DataSet GetDataSetToCSV(string pLoginUsuario);
    }
}
