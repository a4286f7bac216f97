/*
 * Stores and reads margin-query records by CPF and pServMatri. An insert records the login, IP,
 * processor, service type, margin and status, and returns a value through the last parameter. Both
 * query methods share ExecutarConsultaGestoraMargem and the row mapper, and a separate update
 * changes the margin and status of a record by its code.
 */
using IXTEREN.Cartao.DML;
using System;
using System.Collections.Generic;
using System.Data;
using IXTEREN.Util.Tipos;
using TiposCartao = IXTEREN.Cartao.DML.TiposCartao;

namespace IXTEREN.Cartao.DAL.Dispatchers.GestoraMargem
{
    internal class DispatcherGestMarg : DispatcherBaseJD
    {
        private const string PROC_GESTORA_MARGEM_INCLUIR = "IXTEREN_SP_GESTORA_MARGEM_INCLUIR_V4";
        private const string PROC_GESTORA_MARGEM_CONSULTAR_CPF = "IXTEREN_SP_GESTORA_MARGEM_CONSULTAR_CPF_V4";
        private const string PROC_GESTORA_MARGEM_CONSULTAR_WEBHOOK = "IXTEREN_SP_GESTORA_MARGEM_CONSULTAR_WEBHOOK_V3";
        private const string PROC_GESTORA_MARGEM_ALTERAR_WEBHOOK = "IXTEREN_SP_GESTORA_MARGEM_ALTERAR_WEBHOOK_V2";

        public int IncluirGestoraMargem(string pLoginUsuario, string pIP, string pCPF, string pServMatri, TiposCartao.ProcessadoraMargem pGestora, TiposCartao.TipoServicoGestora pTipoServico, float pMargem, string pTipoMargem, int pCodigoPromotora, int pCodEmpr, int pStatusErro, bool pStatusReq, string pStatusMargem, bool pErroAdequacaoProduto, string pPayloadConsultaMargem = null)
        {
            // The timestamp comes from the local clock here. The order must match the procedure's
            // parameters: the optional payload goes as null when absent, and a trailing 0 holds
            // the output value.
            object[] parametros = new object[]
            {
                DateTime.Now, pLoginUsuario, pIP, pCPF, pServMatri, pGestora, pTipoServico, pMargem, pTipoMargem,
                pCodigoPromotora, pCodEmpr, pStatusErro, pStatusReq, pStatusMargem, pErroAdequacaoProduto,
                pPayloadConsultaMargem, 0
            };
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_GESTORA_MARGEM_INCLUIR, ref parametros);

            // Returns 0 if the array comes back empty, instead of indexing into it.
            if (parametros.Length == 0)
            {
                return 0;
            }
            return Convert.ToInt32(parametros[parametros.Length - 1]);
        }

        public List<DML.GestoraMargem> ConsultarGestoraMargem(string pCPF, string pServMatri, TiposCartao.ProcessadoraMargem pGestora, int pCodEmpr, string pTipoMargem)
        {
            object[] parametros = new object[] { pCPF, pServMatri, pGestora, pCodEmpr, pTipoMargem };
            return ExecutarConsultaGestoraMargem(PROC_GESTORA_MARGEM_CONSULTAR_CPF, parametros);
        }

        public void AlterarValorMargemStatus(int pCodigoGestorMargem, float pMargem, string pStatus)
        {
            // Updates only the margin and status of the given record code, through the procedure
            // named for webhooks.
            object[] parametros = new object[] { pCodigoGestorMargem, pMargem, pStatus };
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_GESTORA_MARGEM_ALTERAR_WEBHOOK, ref parametros);
        }

        public List<DML.GestoraMargem> ConsultarGestoraMargemWebHook(string pCPF, string pServMatri)
        {
            object[] parametros = new object[] { pCPF, pServMatri };
            return ExecutarConsultaGestoraMargem(PROC_GESTORA_MARGEM_CONSULTAR_WEBHOOK, parametros);
        }

        private List<DML.GestoraMargem> ExecutarConsultaGestoraMargem(string storedProcedure, object[] param)
        {
            List<DML.GestoraMargem> consultas = new List<DML.GestoraMargem>();
            DataSet ds = AcessoTabelasIXTEREN.ObterRegistros(storedProcedure, ref param);

            // The loop stops after its first row, so the list holds zero or one entry even when
            // the procedure returns more; ds.Tables[0] must exist.
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                consultas.Add(PreencheObjetoGestoraMargem(row));
                break;
            }

            return consultas;
        }

        private DML.GestoraMargem PreencheObjetoGestoraMargem(DataRow dr)
        {
            DML.GestoraMargem gestoraMargem = new DML.GestoraMargem();
            gestoraMargem.Id = Convert.ToInt32(dr["GMID"]);
            gestoraMargem.LoginUsuario = Convert.ToString(dr["GMLOGIN"]);
            gestoraMargem.IP = Convert.ToString(dr["GMIP"]);
            gestoraMargem.CPF = Convert.ToString(dr["GMSERVCPF"]);
            gestoraMargem.ServMatri = Convert.ToString(dr["GMSERVMATRI"]);
            // The text in GMGESTORA and GMTIPOSERVICO is matched to enum members by their
            // descriptions.
            gestoraMargem.Gestora = Convert.ToString(dr["GMGESTORA"]).GetEnumValueFromDescription<TiposCartao.ProcessadoraMargem>();
            gestoraMargem.TipoServico = Convert.ToString(dr["GMTIPOSERVICO"]).GetEnumValueFromDescription<TiposCartao.TipoServicoGestora>();
            gestoraMargem.Margem = Convert.ToDouble(dr["GMMARGEM"]);
            gestoraMargem.TipoMargem = Convert.ToString(dr["GMTIPOMARGEM"]);
            gestoraMargem.CodEmpr = Convert.ToInt32(dr["GMCODEMPR"]);
            gestoraMargem.CodigoPromotora = Convert.ToInt32(dr["GMCODPROM"]);
            // Convert.ToInt32, Convert.ToBoolean and Convert.ToDateTime throw on DBNull, so these
            // columns must hold values.
            gestoraMargem.CodigoRetornoAPI = Convert.ToInt32(dr["GMIDERRO"]);
            gestoraMargem.StatusRequest = Convert.ToBoolean(dr["GMSTATUSREQ"]);
            gestoraMargem.DataConsulta = Convert.ToDateTime(dr["GMDTREQ"]);
            // These two columns are optional: a missing or NULL GMERROADEQUACAO gives false, and a
            // missing or NULL GMPAYLOADCONSULTA gives an empty string, so result sets without them
            // still map.
            gestoraMargem.ErroAdequacaoProduto = dr.Table.Columns.Contains("GMERROADEQUACAO")
                && dr["GMERROADEQUACAO"] != DBNull.Value
                && Convert.ToBoolean(dr["GMERROADEQUACAO"]);
            gestoraMargem.PayloadConsultaMargem = dr.Table.Columns.Contains("GMPAYLOADCONSULTA") && dr["GMPAYLOADCONSULTA"] != DBNull.Value
                ? Convert.ToString(dr["GMPAYLOADCONSULTA"])
                : string.Empty;

            // The GMSTATUSMARGEM column must exist, because the indexer throws otherwise, but its
            // value may be NULL.
            object statusMargem = dr["GMSTATUSMARGEM"];
            if (statusMargem != null && statusMargem != DBNull.Value)
            {
                // A value that is present is matched to TipoStatusMargem through
                // GetEnumValueFromDefaultValue.
                gestoraMargem.StatusMargem = Convert.ToString(statusMargem).GetEnumValueFromDefaultValue<TiposCartao.TipoStatusMargem>();
            }
            else
            {
                // A NULL status maps to Concluido.
                gestoraMargem.StatusMargem = TiposCartao.TipoStatusMargem.Concluido;
            }

            return gestoraMargem;
        }
    }
}
