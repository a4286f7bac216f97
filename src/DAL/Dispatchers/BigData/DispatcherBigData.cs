/*
 * Saves and reads stored BigData responses. An insert stores the JSON text under a user, a method
 * code and a key. Each query asks the same procedure for one method's entry by CPF/CNPJ and
 * sequence number, then uses Json.NET to deserialize the first row's CLXML column into the
 * matching response type. The three query methods differ only in the method enum and the target
 * type.
 */
using IXTEREN.Back.DML;
using IXTEREN.Cartao.DML;
using Newtonsoft.Json;
using System;
using System.Data;

namespace IXTEREN.Cartao.DAL.Dispatchers.BigData
{
    internal class DispatcherBigData : DispatcherBaseJD, IDispatcherBigData
    {
        private const string PROC_BIGDATA_INCLUIR = "IXTEREN_SP_BIGDATA_INCLUIR";
        private const string PROC_BIGDATA_CONSULTA = "IXTEREN_SP_BIGDATA_CONSULTA";
        private const string PROC_BIGDATA_CONSULTA_HISTORICO = "IXTEREN_SP_BIGDATA_CONSULTA_HISTORICO";

        public void IncluirConsultaBigData(string pUsuario, TiposBack.MetodosCrediLink pMetodo, string pChave, string pJSON)
        {
            // The enum is converted by TiposBack.ConverterMetodosCrediLink, the same conversion
            // the queries use, so stored and queried method codes agree.
            object[] parametros = new object[] { pUsuario, TiposBack.ConverterMetodosCrediLink(pMetodo), pChave, pJSON };
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_BIGDATA_INCLUIR, ref parametros);
        }

        public BigDataResponseRegistrationData ConsultaBigDataTelefone(string pCpfCnpj, int pNrSeq)
        {
            // Parameters go in this order: method code, CPF/CNPJ, sequence number.
            object[] parametros = new object[] { TiposBack.ConverterMetodosCrediLink(TiposBack.MetodosCrediLink.BigDataTelefone), pCpfCnpj, pNrSeq };
            DataSet ds = AcessoTabelasIXTEREN.ObterRegistros(PROC_BIGDATA_CONSULTA, ref parametros);
            BigDataResponseRegistrationData resposta = null;

            // A missing DataSet, no table or no rows gives null; only the first row is read.
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                // The column holds JSON text, which Convert.ToString turns into the string
                // Json.NET parses.
                resposta = JsonConvert.DeserializeObject<BigDataResponseRegistrationData>(Convert.ToString(ds.Tables[0].Rows[0]["CLXML"]));
            }

            return resposta;
        }

        public BigDataResponseEnderecos ConsultaBigDataEnderecos(string pCpfCnpj, int pNrSeq)
        {
            // Same flow as ConsultaBigDataTelefone, using the BigDataEnderecos method code.
            object[] parametros = new object[] { TiposBack.ConverterMetodosCrediLink(TiposBack.MetodosCrediLink.BigDataEnderecos), pCpfCnpj, pNrSeq };
            DataSet ds = AcessoTabelasIXTEREN.ObterRegistros(PROC_BIGDATA_CONSULTA, ref parametros);
            BigDataResponseEnderecos resposta = null;

            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                resposta = JsonConvert.DeserializeObject<BigDataResponseEnderecos>(Convert.ToString(ds.Tables[0].Rows[0]["CLXML"]));
            }

            return resposta;
        }

        public BigDataResponseDadosBasicos ConsultaBigDataDadosBasicos(string pCpfCnpj, int pNrSeq)
        {
            // Same flow again, using the BigDataDadosBasicos method code.
            object[] parametros = new object[] { TiposBack.ConverterMetodosCrediLink(TiposBack.MetodosCrediLink.BigDataDadosBasicos), pCpfCnpj, pNrSeq };
            DataSet ds = AcessoTabelasIXTEREN.ObterRegistros(PROC_BIGDATA_CONSULTA, ref parametros);
            BigDataResponseDadosBasicos resposta = null;

            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                resposta = JsonConvert.DeserializeObject<BigDataResponseDadosBasicos>(Convert.ToString(ds.Tables[0].Rows[0]["CLXML"]));
            }

            return resposta;
        }
    }
}
