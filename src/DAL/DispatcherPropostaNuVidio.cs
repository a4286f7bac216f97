/*
 * Stores and reads the identifiers linked to a proposal (invite, call and customer) through stored
 * procedures. Inclusion writes all three identifiers at once, and each update procedure changes
 * one identifier for a proposal number. Both lookups, by proposal number or by invite identifier,
 * go through MapearPropostaNuVidio, which returns null when nothing is found.
 */
using IXTEREN.Cartao.DML;
using System;
using System.Data;

namespace IXTEREN.Cartao.DAL
{
    internal class DispatcherPropostaNuVidio : DispatcherBaseJD, IDispatcherPropostaNuVidio
    {
        private const string PROC_INCLUIR = "IXTEREN_SP_PROPOSTA_NUVIDIO_INCLUIR_V1";
        private const string PROC_CONSULTAR = "IXTEREN_SP_PROPOSTA_NUVIDIO_CONSULTAR_V1";
        private const string PROC_CONSULTAR_IDINVITE = "IXTEREN_SP_PROPOSTA_NUVIDIO_CONSULTAR_IDINVITE_V1";
        private const string PROC_ATUALIZAR_IDINVITE = "IXTEREN_SP_PROPOSTA_NUVIDIO_ATUALIZAR_IDINVITE_V1";
        private const string PROC_ATUALIZAR_IDCALL = "IXTEREN_SP_PROPOSTA_NUVIDIO_ATUALIZAR_IDCALL_V1";
        private const string PROC_ATUALIZAR_IDCUSTOMER = "IXTEREN_SP_PROPOSTA_NUVIDIO_ATUALIZAR_IDCUSTOMER_V1";

        public void IncluirPropostaNuVidio(Int32 pNumeroProposta, string pIDInvite, string pIDCall, string pIDCustomer)
        {
            // Parameter order must match the procedure: proposal number, then invite, call and
            // customer identifiers.
            object[] param = new object[] { pNumeroProposta, pIDInvite, pIDCall, pIDCustomer };
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_INCLUIR, ref param);
        }

        public PropostaNuVidio ConsultarPropostaNuVidio(Int32 pNumeroProposta)
        {
            object[] param = new object[] { pNumeroProposta };
            DataSet dsRetorno = AcessoTabelasIXTEREN.ObterRegistros(PROC_CONSULTAR, ref param);
            return MapearPropostaNuVidio(dsRetorno);
        }

        public PropostaNuVidio ConsultarPropostaNuVidioPorIDInvite(string pIDInvite)
        {
            object[] param = new object[] { pIDInvite };
            DataSet dsRetorno = AcessoTabelasIXTEREN.ObterRegistros(PROC_CONSULTAR_IDINVITE, ref param);
            return MapearPropostaNuVidio(dsRetorno);
        }

        /// <summary>
        /// Returns null for a null DataSet, one with no tables, or an empty first table, so callers
        /// can test for "not found". Only the first row is read. An identifier column holding
        /// DBNull comes back as an empty string through Convert.ToString.
        /// </summary>
        private static PropostaNuVidio MapearPropostaNuVidio(DataSet dataSet)
        {
            if (dataSet == null || dataSet.Tables.Count == 0 || dataSet.Tables[0].Rows.Count == 0)
            {
                return null;
            }

            DataRow dataRow = dataSet.Tables[0].Rows[0];
            return new PropostaNuVidio
            {
                NumeroProposta = Convert.ToInt32(dataRow["PNNRPROP"])
                , IDInvite = Convert.ToString(dataRow["PNIDINVITE"])
                , IDCall = Convert.ToString(dataRow["PNIDCALL"])
                , IDCustomer = Convert.ToString(dataRow["PNIDCUSTOMER"])
            };
        }

        /// <summary>
        /// Each update method changes only one identifier, so a caller updating two identifiers
        /// makes two separate calls.
        /// </summary>
        public void AtualizarIDInvite(Int32 pNumeroProposta, string pIDInvite)
        {
            object[] param = new object[] { pNumeroProposta, pIDInvite };
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_ATUALIZAR_IDINVITE, ref param);
        }

        public void AtualizarIDCall(Int32 pNumeroProposta, string pIDCall)
        {
            object[] param = new object[] { pNumeroProposta, pIDCall };
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_ATUALIZAR_IDCALL, ref param);
        }

        public void AtualizarIDCustomer(Int32 pNumeroProposta, string pIDCustomer)
        {
            object[] param = new object[] { pNumeroProposta, pIDCustomer };
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_ATUALIZAR_IDCUSTOMER, ref param);
        }
    }
}
