/*
 * Saves and loads API tokens keyed by a system name through two stored procedures. Inclusion sends
 * the system, token type, lifetime, both tokens, the current time and the user login in procedure
 * parameter order. The query maps only the first returned row into an APIToken, or returns null
 * when nothing matches. The parameterless constructor builds a BaseTabelas for queries, while the
 * other constructor uses the IBaseTabelas passed in.
 */
using IXTEREN.Padrao.Mensageria.Logging;
using IXTEREN.Cartao;
using IXTEREN.Cartao.DAL;
using IXTEREN.Cartao.DML;
using IXTEREN.Padrao.DML.RegrasNegocio;
using IXTEREN.Padrao.Tipos;
using IXTEREN.Util.DAL.Base;
using IXTEREN.Util.Tipos;
using System;
using System.Data;

namespace IXTEREN.Cartao.DAL
{
    internal class DispatcherApiToken : DispatcherBaseJD, IDispatcherApiToken
    {
        /// <summary>
        /// Assigned once in whichever constructor runs and used by ConsultarToken.
        /// </summary>
        private readonly IBaseTabelas _AcessoTabelasIXTEREN;

        private const string PROC_API_TOKEN_INCLUIR = "IXTEREN_SP_API_TOKEN_INCLUIR_V2";
        private const string PROC_API_TOKEN_CONSULTAR = "IXTEREN_SP_API_TOKEN_CONSULTAR";

        public DispatcherApiToken() 
        {
            _AcessoTabelasIXTEREN = new BaseTabelas();
        }

        public DispatcherApiToken(IBaseTabelas pAcessoTabelas)
        {
            _AcessoTabelasIXTEREN = pAcessoTabelas;
        }

        /// <summary>
        /// Incluir Token API
        /// </summary>
        public void IncluirToken(string pSistema, string pTokenType, int pExpiresIn, string pAccessToken, string pRefreshToken, string pLoginUsuario)
        {
            // Element order must match the procedure's parameters. DateTime.Now stamps the
            // registration in the server's local time, not UTC.
            object[] request = new object[]
            {
                pSistema,
                pTokenType,
                pExpiresIn,
                pAccessToken,
                pRefreshToken,
                DateTime.Now,
                pLoginUsuario,
            };

            // The insert goes through the inherited AcessoTabelasIXTEREN, not the injected
            // _AcessoTabelasIXTEREN. The injected instance affects only ConsultarToken.
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_API_TOKEN_INCLUIR, ref request);
        }

        /// <summary>
        /// Consultar Token API
        /// </summary>
        public APIToken ConsultarToken(string pSistema)
        {
            object[] request = new object[]
            {
                pSistema,
            };

            DataSet ds = _AcessoTabelasIXTEREN.ObterRegistros(PROC_API_TOKEN_CONSULTAR, ref request);
            // The result stays null when the dataset is null or its first table has no rows.
            // Otherwise only row 0 is read.
            APIToken API = null;
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                API = new APIToken();
                API.IDToken = Convert.ToInt32(ds.Tables[0].Rows[0]["ATID"]);
                API.Sistema = Convert.ToString(ds.Tables[0].Rows[0]["ATSISTEMA"]);
                API.token_type = Convert.ToString(ds.Tables[0].Rows[0]["ATTKTYPE"]);
                API.expires_in = Convert.ToInt32(ds.Tables[0].Rows[0]["ATVALIDADE"]);
                API.access_token = Convert.ToString(ds.Tables[0].Rows[0]["ATACCESSTK"]);
                API.refresh_token = Convert.ToString(ds.Tables[0].Rows[0]["ATREFRESHTK"]);
                API.DataHoraCadastro = Convert.ToDateTime(ds.Tables[0].Rows[0]["ATDTCAD"]);
            }
            return API;
        }
    }
}
