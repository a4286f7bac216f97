// Stand-in for the maker's access library IXTEREN.Acesso, a sign-in service that can't be had:
// the origins (matrix, promoter, manager, store...) a user's login belongs to, read from the
// database stand-in (database ACESSO). The procedure ACESSO_SP_ORIGEM_USUARIO_CONSULTAR answers
// with the table of origins, one row a login and origin.
using IXTEREN.Acesso.DML;
using IXTEREN.Dados;
using IXTEREN.Util.DAL;
using IXTEREN.Util.Tipos;
using System;
using System.Collections.Generic;
using System.Data;

namespace IXTEREN.Acesso.BLL
{
    public class BoOrigemUsuario
    {
        private const string PROC_ORIGEM_USUARIO_CONSULTAR = "ACESSO_SP_ORIGEM_USUARIO_CONSULTAR";

        private readonly TiposAcesso.TipoProduto produto;

        public BoOrigemUsuario(TiposAcesso.TipoProduto pProduto)
        {
            produto = pProduto;
        }

        /// <summary>
        /// The origins of the given kind of the login; a situation of Nenhuma takes them in any
        /// situation.
        /// </summary>
        public List<Origem> ConsultarOrigens_Usuario(TiposAcesso.TipoOrigem pTipoOrigem, string pLoginUsuario, TiposAcesso.TipoSituacao pSituacao)
        {
            object[] parametros = { produto.ToDefaultValue(), pLoginUsuario };
            DataSet ds = FactoryDados.CreateDALDados(BoExtratoTransacao.BASE_ACESSO).GetDataSet(PROC_ORIGEM_USUARIO_CONSULTAR, ref parametros);
            List<Origem> origens = new List<Origem>();
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                if (string.Equals(dr.FieldToString("ORLOGIN"), pLoginUsuario, StringComparison.OrdinalIgnoreCase)
                    && dr.FieldToString("ORTPORIG") == pTipoOrigem.ToDefaultValue()
                    && (pSituacao == TiposAcesso.TipoSituacao.Nenhuma || dr.FieldToString("ORSITUACAO") == pSituacao.ToDefaultValue()))
                {
                    origens.Add(new Origem(dr.FieldToString("ORCODIGO"), dr.FieldToString("ORDESCRICAO"), pTipoOrigem));
                }
            }
            return origens;
        }
    }
}
