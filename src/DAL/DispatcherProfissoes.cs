/*
 * Reads and writes profession records through stored procedures, and Preencher turns each result
 * row into a Profissao. The class implements IDispatcherProfissoes explicitly, so its four
 * operations can be reached only through that interface, and each one forwards to a private method
 * of the same name. Parameters go to the procedures as positional object arrays, and their order
 * must match each procedure's own parameter order rather than the C# signature.
 */
using IXTEREN.Cartao.DML;
using IXTEREN.Cartao.Interfaces.Models;
using System.Data;

namespace IXTEREN.Cartao.DAL
{
    internal class DispatcherProfissoes : DispatcherBaseJD, IDispatcherProfissoes
    {
        #region Procedures
        private const string PROC_PROFISSOES_LISTA = "IXTEREN_SP_PROFISSOES_LISTA_V2";
        private const string PROC_PROFISSAO_INCLUIR = "IXTEREN_SP_PROFISSAO_INCLUIR_V2";
        private const string PROC_PROFISSAO_CONSULTAR = "IXTEREN_SP_PROFISSAO_CONSULTAR_V2";
        #endregion

        #region Métodos privados
        /// <summary>
        /// Converts the enum to the procedure's value before the call. The result is an empty
        /// Profissoes, never null, when the procedure returns no table or no rows, so callers can
        /// iterate it without a null check.
        /// </summary>
        private Profissoes ObterListaDeProfissao(TiposCartao.NaturezaOcupacao pNaturezaOcupacao)
        {
            object[] parametros = { TiposCartao.ConverterNaturezaOcupacao(pNaturezaOcupacao) };
            DataSet ds = AcessoTabelasIXTEREN.ObterRegistros(PROC_PROFISSOES_LISTA, ref parametros);
            
            Profissoes Lista = new Profissoes();

            if (ds != null && ds.Tables.Count > 0)
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    Lista.Add(Preencher(dr));
                }
            }
            return Lista;
        }

        private int IncluirProfissao(int pNaturezaOcupacao, string pDescricao, string pCodigo = "", string pIdExterno = "")
        {
            // The array follows the procedure's order, not the method's: pIdExterno comes before
            // pCodigo. The trailing 0 fills the output slot that is read back below as the new id.
            object[] parametros = { pNaturezaOcupacao, pDescricao, pIdExterno, pCodigo, 0 };
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_PROFISSAO_INCLUIR, ref parametros);
            return System.Convert.ToInt32(parametros[parametros.Length - 1]);
        }

        private IProfissao Consultar(int pIdProfissao)
        {
            // One procedure serves both lookups. Here DBNull.Value fills the external-id slot,
            // while ConsultarPorIdExterno passes 0 in the id slot instead. Null means no row
            // matched, and only the first row is mapped.
            object[] parametros = { pIdProfissao, System.DBNull.Value };
            DataSet ds = AcessoTabelasIXTEREN.ObterRegistros(PROC_PROFISSAO_CONSULTAR, ref parametros);
            if (ds.Tables[0].Rows.Count <= 0)
            {
                return null;
            }
            return Preencher(ds.Tables[0].Rows[0]);
        }

        private IProfissao ConsultarPorIdExterno(string pIdExterno)
        {
            object[] parametros = { 0, pIdExterno };
            DataSet ds = AcessoTabelasIXTEREN.ObterRegistros(PROC_PROFISSAO_CONSULTAR, ref parametros);
            if (ds.Tables[0].Rows.Count <= 0)
            {
                return null;
            }
            return Preencher(ds.Tables[0].Rows[0]);
        }

        /// <summary>
        /// Maps one row to a Profissao. The ConverterNaturezaOcupacao overload that takes an int
        /// turns PFCODCLASSE back into the enum.
        /// </summary>
        private Profissao Preencher(DataRow dr)
        {
            Profissao prof = new Profissao();

            prof.Id = System.Convert.ToInt32(dr["PFCODPROF"]);
            prof.NaturezaOcupacao = TiposCartao.ConverterNaturezaOcupacao(System.Convert.ToInt32(dr["PFCODCLASSE"]));
            prof.Codigo = System.Convert.ToString(dr["PFCODIGO"]);
            prof.Descricao = System.Convert.ToString(dr["PFDESCRICAO"]);
            prof.IdExterno = System.Convert.ToString(dr["PFIDEXT"]);

            return prof;
        }
        #endregion

        #region IDispatcherProfissoes
        /// <summary>
        /// These explicit implementations only forward to the private methods, widening Profissoes
        /// and Profissao to their interface types.
        /// </summary>
        IProfissoes IDispatcherProfissoes.ObterListaDeProfissao(TiposCartao.NaturezaOcupacao pNaturezaOcupacao)
        {
            return this.ObterListaDeProfissao(pNaturezaOcupacao);
        }

        IProfissao IDispatcherProfissoes.Consultar(int pIdProfissao)
        {
            return this.Consultar(pIdProfissao);
        }

        IProfissao IDispatcherProfissoes.ConsultarPorIdExterno(string pIdExterno)
        {
            return this.ConsultarPorIdExterno(pIdExterno);
        }


        int IDispatcherProfissoes.IncluirProfissao(int pNaturezaOcupacao, string pDescricao, string pCodigo, string pIdExterno)
        {
            return this.IncluirProfissao(pNaturezaOcupacao, pDescricao, pCodigo, pIdExterno);
        }
        #endregion
    }
}
