/*
 * Records, cancels and reads a proposal's addendum through three stored procedures called on the
 * inherited AcessoTabelasIXTEREN. Each method packs its arguments into an object array in the
 * order the procedure expects, with the proposal number and addendum type first. Inclusion reads a
 * status code back from the array's last slot after the call. The query maps the first returned
 * row through PreencherDataSetAditivo.
 */
using IXTEREN.Cartao.DML;
using IXTEREN.Util.DAL;
using IXTEREN.Util.DAL.Base;
using IXTEREN.Util.Tipos;
using System;
using System.Data;

namespace IXTEREN.Cartao.DAL
{
    internal class DispatcherAditivo : DispatcherBaseJD, IDispatcherAditivo
    {
        private const string PROC_PROPOSTA_ADITIVO_INCLUIR = "IXTEREN_SP_PROPOSTA_ADITIVO_INCLUIR_V1";
        private const string PROC_PROPOSTA_ADITIVO_CANCELAR = "IXTEREN_SP_PROPOSTA_ADITIVO_CANCELAR_V1";
        private const string PROC_PROPOSTA_ADITIVO_CONSULTAR = "IXTEREN_SP_PROPOSTA_ADITIVO_CONSULTAR_V1";

        /// <summary>
        /// Incluir registro em tabela de aditivo de uma proposta.
        /// </summary>
        /// <returns>0 - Sucesso | 1 - Aditivo ja adicionado na proposta</returns>
        public int IncluirAditivo(Aditivo pAditivo)
        {
            // The trailing 0 only reserves the fifth slot for the procedure's output. Every
            // element must stay in this position, because the result is read back from request[4].
            object[] request = new object[]
            {
                pAditivo.NumeroProposta,
                pAditivo.TipoAditivo.ToDefaultValue(),
                pAditivo.CodigoUsuarioAdesao,
                pAditivo.DataAdesao,
                0,
            };

            // The array is passed by ref and its last element is read after execution. For
            // example, if request[4] comes back as 1, IncluirAditivo returns 1.
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_PROPOSTA_ADITIVO_INCLUIR, ref request);
            return Convert.ToInt32(request[request.Length - 1]);
        }

        /// <summary>
        /// Cancelar a solicitacao de aditivo.
        /// </summary>
        public void CancelarAditivo(int pNumeroProposta, TiposCartao.TipoPropostaAditivo pTipoAditivo,
            int pCodUsuCancel, DateTime pDataCancelamento)
        {
            object[] request = new object[]
            {
                pNumeroProposta,
                pTipoAditivo.ToDefaultValue(),
                pCodUsuCancel,
                pDataCancelamento,
            };

            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_PROPOSTA_ADITIVO_CANCELAR, ref request);
        }

        /// <summary>
        /// Consulta dados de um aditivo.
        /// </summary>
        public Aditivo ConsultarAditivo(int pNumeroProposta, TiposCartao.TipoPropostaAditivo pTipoAditivo)
        {
            object[] request = new object[]
            {
                pNumeroProposta,
                pTipoAditivo.ToDefaultValue()
            };

            DataSet ds = AcessoTabelasIXTEREN.ObterRegistros(PROC_PROPOSTA_ADITIVO_CONSULTAR, ref request);
            // When the query yields no row, the caller gets a freshly constructed Aditivo rather
            // than null, so emptiness cannot be detected by a null check. If several rows come
            // back, only the first is mapped.
            Aditivo retorno = new Aditivo();
            if (ds.Tables[0].Rows.Count > 0)
                retorno = PreencherDataSetAditivo(ds.Tables[0].Rows[0]);
            return retorno;
        }

        /// <summary>
        /// Reads each of the seven columns by name without checking that it exists, so every result
        /// set passed here must contain all of them.
        /// </summary>
        public Aditivo PreencherDataSetAditivo(DataRow dr)
        {
            Aditivo retorno = new Aditivo();
            retorno.ID = Convert.ToInt32(dr["PAID"]);
            retorno.NumeroProposta = Convert.ToInt32(dr["PANRPROP"]);
            retorno.TipoAditivo = (TiposCartao.TipoPropostaAditivo)Convert.ToInt32(dr["PATPADITIVO"]);
            retorno.CodigoUsuarioAdesao = Convert.ToInt32(dr["PACODUSUADESAO"]);
            retorno.DataAdesao = Convert.ToDateTime(dr["PADTADESAO"]);
            retorno.CodigoUsuarioCancelamento = Convert.ToInt32(dr["PACODUSUCANCEL"]);
            retorno.DataCancelamento = Convert.ToDateTime(dr["PADTCANCEL"]);
            return retorno;
        }
    }
}
