// Stand-in for the maker's access library IXTEREN.Acesso, a sign-in service that can't be had:
// the record of a routine a user changed, kept through the database stand-in (database ACESSO).
using IXTEREN.Acesso.DML;
using IXTEREN.Dados;
using IXTEREN.Util.Tipos;
using System;

namespace IXTEREN.Acesso.BLL
{
    public class BoExtratoTransacao
    {
        internal const string BASE_ACESSO = "ACESSO";
        private const string PROC_EXTRATO_TRANSACAO_INCLUIR = "ACESSO_SP_EXTRATO_TRANSACAO_INCLUIR";

        private readonly TiposAcesso.TipoProduto produto;

        public BoExtratoTransacao(TiposAcesso.TipoProduto pProduto)
        {
            produto = pProduto;
        }

        /// <summary>
        /// Records the change and returns the number the database gives the record (its output
        /// parameter).
        /// </summary>
        public int IncluirExtratoTransacao(string pIP, int pCodigoUsuario, TiposAcesso.RotinaTransacao pRotina)
        {
            object[] parametros = { produto.ToDefaultValue(), pIP, pCodigoUsuario, pRotina.ToDefaultValue(), DateTime.Now, 0 };
            FactoryDados.CreateDALDados(BASE_ACESSO).ExecuteCmd(PROC_EXTRATO_TRANSACAO_INCLUIR, ref parametros);
            return Convert.ToInt32(parametros[parametros.Length - 1]);
        }
    }
}
