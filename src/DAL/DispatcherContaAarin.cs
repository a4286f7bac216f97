/*
 * Reads and writes two kinds of Aarin account records through named stored procedures: an
 * identifier record and a biometry record, both looked up by person id. Every method builds a
 * positional parameter array, passes it through TratarValoresNulos, then calls ExecutarRequisicao
 * for writes or ObterRegistros for reads. The order of the values in each array must match the
 * procedure's parameter order, because nothing maps them by name. Reads use only the first row of
 * the first table and fill each property only when its column exists, falling back to an empty
 * string, zero, false or null. When no row comes back, the caller gets an empty model instead of
 * null.
 */
using IXTEREN.Acesso;
using IXTEREN.Cartao.DML;
using IXTEREN.Util.DAL;
using System;
using System.Data;

namespace IXTEREN.Cartao.DAL
{
    internal class DispatcherContaAarin : DispatcherBaseJD
    {
        //ContaAarinIDs
        private const string PROC_CONTAARIN_IDS_INCLUIR = "IXTEREN_SP_CONTAARIN_IDS_INC_V1";
        private const string PROC_CONTAARIN_IDS_ATUALIZAR_PERSON_ID = "IXTEREN_SP_CONTAARIN_IDS_UPD_PERSONID_V1";
        private const string PROC_CONTAARIN_IDS_SELECIONAR_PERSON_ID = "IXTEREN_SP_CONTAARIN_IDS_SEL_PERSONID_V1";

        //ContaAarinBiometria
        private const string PROC_CONTAAARIN_BIOMETRIA_INCLUIR = "IXTEREN_SP_CONTAAARIN_BIOMETRIA_INC_V1";
        private const string PROC_CONTAAARIN_BIOMETRIA_ATUALIZAR = "IXTEREN_SP_CONTAAARIN_BIOMETRIA_UPD_V1";
        private const string PROC_CONTAAARIN_BIOMETRIA_CONSULTAR_ID_PESSOA = "IXTEREN_SP_CONTAAARIN_BIOMETRIA_SEL_IDPESSOA_V1";

        #region ContaAarinIDs

        public void IncluirIdsAarin(int pNumeroProposta, string pAccountId, string pPersonId, string pProcessId, string pTaskId, string pPrimaryExternalId, string pPartnerId, DateTime? pDatabase)
        {
            // A missing date is replaced by the current local time, so the record always has a
            // date value.
            if (!pDatabase.HasValue)
                pDatabase = DateTime.Now;

            // The task, primary external and partner ids become empty strings here. The other
            // values are left to the generic null handling on the next line.
            object[] vParams = { pNumeroProposta, pAccountId, pPersonId, pProcessId, pTaskId ?? string.Empty, pPrimaryExternalId ?? string.Empty, pPartnerId ?? string.Empty, pDatabase };
            vParams = TratarValoresNulos(vParams);
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_CONTAARIN_IDS_INCLUIR, ref vParams);
        }

        public void AtualizarIdsPorPersonId(string pPersonId, string pTaskId, string pPrimaryExternalId)
        {
            object[] vParams = { pPersonId, pTaskId, pPrimaryExternalId };
            vParams = TratarValoresNulos(vParams);
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_CONTAARIN_IDS_ATUALIZAR_PERSON_ID, ref vParams);
        }

        public AarinIDs ConsultarAarinIDsPorPersonId(string pPersonId)
        {
            AarinIDs oResult = new AarinIDs();
            object[] vParams = { pPersonId };
            vParams = TratarValoresNulos(vParams);
            DataSet ds = AcessoTabelasIXTEREN.ObterRegistros(PROC_CONTAARIN_IDS_SELECIONAR_PERSON_ID, ref vParams);
            // With no row, the default AarinIDs is returned, so callers must check its fields
            // rather than test for null.
            if (ds == null || ds.Tables == null || ds.Tables[0].Rows == null || ds.Tables[0].Rows.Count == 0)
                return oResult;

            // Only the first row is mapped; any further rows for the same person id are ignored.
            DataRow dr = ds.Tables[0].Rows[0];
            // CreatedAt is read as a string and parsed with Convert.ToDateTime, which uses the
            // current culture. A server culture that formats dates differently from the one that
            // parses them can therefore fail or change the value.
            oResult = new AarinIDs()
            {
                NumeroProposta = dr.ExisteCampo("AINRPROP") ? dr.FieldToInt("AINRPROP") : 0,
                AccountId = dr.ExisteCampo("AIACCOUNTID") ? dr.FieldToString("AIACCOUNTID") : string.Empty,
                PersonId = dr.ExisteCampo("AIPERSONID") ? dr.FieldToString("AIPERSONID") : string.Empty,
                ProcessId = dr.ExisteCampo("AIPROCESSID") ? dr.FieldToString("AIPROCESSID") : string.Empty,
                TaskId = dr.ExisteCampo("AITASKID") ? dr.FieldToString("AITASKID") : string.Empty,
                PrimaryExternalId = dr.ExisteCampo("AIPRIMARYEXTERNALID") ? dr.FieldToString("AIPRIMARYEXTERNALID") : string.Empty,
                PartnerId = dr.ExisteCampo("AIPARTNERID") ? dr.FieldToString("AIPARTNERID") : string.Empty,
                CreatedAt = !dr.ExisteCampo("AIDATABASE") ? null : (DateTime?)Convert.ToDateTime(dr.FieldToString("AIDATABASE")),
            };
            return oResult;
        }
        #endregion ContaAarinIDs

        #region ContaAarinBiometria

        public void IncluirBiometria(string pIdConta, string pIdPessoa, string pTaskId, DateTime pCreatedAt, string pUrl, bool pConfirmed, DateTime? pUpdatedAt)
        {
            // The confirmed flag is stored as "S" or "N". A missing update date is sent as DBNull
            // explicitly, so the column stays empty until AtualizarBioMetria sets it.
            object[] vParams = { pIdConta, pIdPessoa, pTaskId, pCreatedAt, pUrl, pConfirmed ? "S" : "N", pUpdatedAt.HasValue ? pUpdatedAt.Value : (object)DBNull.Value };
            vParams = TratarValoresNulos(vParams);
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_CONTAAARIN_BIOMETRIA_INCLUIR, ref vParams);
        }

        public void AtualizarBioMetria(string pIdPessoa, string pTaskId, string pUrl, bool pConfirmed, DateTime pUpdatedAt)
        {
            // Unlike the insert, the update date is required here, so every update stamps it.
            object[] vParams = { pIdPessoa, pTaskId, pUrl, pConfirmed ? "S" : "N", pUpdatedAt };
            vParams = TratarValoresNulos(vParams);
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_CONTAAARIN_BIOMETRIA_ATUALIZAR, ref vParams);
        }

        public AarinBiometria ConsultarBiometriaPorIdPessoa(string pIdPessoa)
        {
            AarinBiometria oResult = new AarinBiometria();
            object[] vParams = { pIdPessoa };
            vParams = TratarValoresNulos(vParams);
            DataSet ds = AcessoTabelasIXTEREN.ObterRegistros(PROC_CONTAAARIN_BIOMETRIA_CONSULTAR_ID_PESSOA, ref vParams);
            // As in the id lookup, no row yields an empty AarinBiometria with Confirmed false and
            // both dates null.
            if (ds == null || ds.Tables == null || ds.Tables[0].Rows == null || ds.Tables[0].Rows.Count == 0)
                return oResult;

            DataRow dr = ds.Tables[0].Rows[0];
            // Confirmed is true only when the column holds exactly "S"; any other value, such as
            // "s" or "N", maps to false. UpdatedAt is also checked with IsNull because the insert
            // may leave it as DBNull, while CreatedAt has no such check.
            oResult = new AarinBiometria()
            {
                AccountId = dr.ExisteCampo("ABACCOUNTID") ? dr.FieldToString("ABACCOUNTID") : string.Empty,
                PersonId = dr.ExisteCampo("ABPERSONID") ? dr.FieldToString("ABPERSONID") : string.Empty,
                NumeroSequencial = dr.ExisteCampo("ABNRSEQ") ? dr.FieldToInt("ABNRSEQ") : 0,
                TaskId = dr.ExisteCampo("ABTASKID") ? dr.FieldToString("ABTASKID") : string.Empty,
                PrimaryExternalId = dr.ExisteCampo("ABPRIMARIAEXTERNALID") ? dr.FieldToString("ABPRIMARIAEXTERNALID") : string.Empty,
                Confirmed = dr.ExisteCampo("ABCONFIRMED") ? dr.FieldToString("ABCONFIRMED") == "S" : false,
                Url = dr.ExisteCampo("ABURL") ? dr.FieldToString("ABURL") : string.Empty,
                CreatedAt = !dr.ExisteCampo("ABCREATEDAT") ? null : (DateTime?)Convert.ToDateTime(dr.FieldToString("ABCREATEDAT")),
                UpdatedAt = !dr.ExisteCampo("ABUPDATEDAT") || dr.IsNull("ABUPDATEDAT") ? null : (DateTime?)Convert.ToDateTime(dr.FieldToString("ABUPDATEDAT")),
            };
            return oResult;
        }
        #endregion ContaAarinBiometria

    }
}
