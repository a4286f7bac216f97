/*
 * Logs benefit lookups by CPF and reads them back. The insert stores the user, the CPF, the
 * current time and the raw JSON text. The query maps a single record for a CPF and returns null
 * when the procedure returns no rows.
 */
using IXTEREN.Cartao.DML;
using System;
using System.Data;

namespace IXTEREN.Cartao.DAL
{
    internal class DispatcherBeneficioINSS : DispatcherBaseJD, IDispatcherBeneficioINSS
    {
        #region Constantes - Nome procedures
        private const string PROC_BENEFICIO_INSS_INCLUIR =  "IXTEREN_SP_BENEFICIO_INSS_INCLUIR";
        private const string PROC_BENEFICIO_INSS_CONSULTAR = "IXTEREN_SP_BENEFICIO_INSS_CONSULTAR";
        #endregion

        public void IncluirConsultaBeneficioINSS(string pLoginUsuario, string pCPF, string pJSONConsulta)
        {
            // DateTime.Now sits third, between the CPF and the JSON, to match the insert
            // procedure's positional order.
            object[] param = new object[] { pLoginUsuario, pCPF, DateTime.Now, pJSONConsulta };
            
            // Chamar procedure inclusão
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_BENEFICIO_INSS_INCLUIR, ref param);
        }

        public BeneficioINSS ConsultarBeneficioINSS(string pCPF)
        {
            object[] param = new object[] { pCPF };

            DataSet ds = AcessoTabelasIXTEREN.ObterRegistros(PROC_BENEFICIO_INSS_CONSULTAR, ref param);
            BeneficioINSS vBeneficioINSS = null;

            // Only the first row is mapped, so when a CPF has several lookups, the procedure's row
            // order decides which one is returned.
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                // Obtém o registro retornado da procedure de consulta
                DataRow dr = ds.Tables[0].Rows[0];

                vBeneficioINSS = new BeneficioINSS();

                vBeneficioINSS.ID = Convert.ToInt32(dr["IBID"]);
                vBeneficioINSS.Login = Convert.ToString(dr["IBLOGIN"]);
                vBeneficioINSS.CPF = Convert.ToString(dr["IBCPF"]);
                vBeneficioINSS.DataConsulta = Convert.ToDateTime(dr["IBDTCONSULTA"]);
                vBeneficioINSS.JSON = Convert.ToString(dr["IBJSON"]);
            }

            return vBeneficioINSS;
        }

    }
}
