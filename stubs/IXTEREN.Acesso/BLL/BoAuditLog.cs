// Stand-in for the maker's access library IXTEREN.Acesso, a sign-in service that can't be had: the
// audit log of pages opened, kept through the database stand-in (database ACESSO).
using IXTEREN.Acesso.DML;
using IXTEREN.Acesso.Modelos;
using IXTEREN.Dados;
using IXTEREN.Util.Tipos;

namespace IXTEREN.Acesso.BLL
{
    public class BoAuditLog
    {
        private const string PROC_AUDITLOG_INCLUIR = "ACESSO_SP_AUDITLOG_INCLUIR";

        private readonly TiposAcesso.TipoProduto produto;

        public BoAuditLog(TiposAcesso.TipoProduto pProduto)
        {
            produto = pProduto;
        }

        /// <summary>
        /// Records the entry under the product.
        /// </summary>
        public void RegistrarAuditLog(AuditLog pAuditLog)
        {
            object[] parametros = { produto.ToDefaultValue(), pAuditLog.Login, pAuditLog.Sistema, pAuditLog.UrlAcessada, pAuditLog.Ip, pAuditLog.NRProp, pAuditLog.Observacao, pAuditLog.DataHoraLog };
            FactoryDados.CreateDALDados(BoExtratoTransacao.BASE_ACESSO).ExecuteCmd(PROC_AUDITLOG_INCLUIR, ref parametros);
        }
    }
}
