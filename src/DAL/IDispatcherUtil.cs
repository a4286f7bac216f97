/*
 * Internal data-layer lookup of professions for an occupation nature.
 */
using IXTEREN.Cartao.DML;

namespace IXTEREN.Cartao.DAL
{
    internal interface IDispatcherUtil
    {
        Profissoes ObterListaDeProfissao(TiposCartao.NaturezaOcupacao pNaturezaOcupacao);
    }
}
