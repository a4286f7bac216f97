/*
 * Declares profession lookups returned as IProfissao and IProfissoes interface models: a list by
 * NaturezaOcupacao, a single lookup by id or external id, and an insert.
 */
using IXTEREN.Cartao.DML;
using static IXTEREN.Cartao.DML.TiposCartao;
using IXTEREN.Cartao.Interfaces.Models;

namespace IXTEREN.Cartao.DAL
{
    internal interface IDispatcherProfissoes
    {
        IProfissoes ObterListaDeProfissao(NaturezaOcupacao pNaturezaOcupacao);

        IProfissao Consultar(int pIdProfissao);

        IProfissao ConsultarPorIdExterno(string pIdExterno);

        /// <summary>
        /// pCodigo and pIdExterno default to empty strings, so callers may pass only the nature and
        /// description. The nature is a plain int here, not NaturezaOcupacao.
        /// </summary>
        int IncluirProfissao(int pNaturezaOcupacao, string pDescricao, string pCodigo = "", string pIdExterno = "");
    }
}
