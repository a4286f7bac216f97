/*
 * Internal service contract that inherits IDispatcherProfissoes and adds an insert returning an
 * int; the code and external id default to empty.
 */
using IXTEREN.Cartao.DAL;
using IXTEREN.Cartao.DML;

namespace IXTEREN.Cartao.Interfaces.Services
{
    internal interface IProfissaoService : IDispatcherProfissoes
    {
        int IncluirProfissao(TiposCartao.NaturezaOcupacao pNaturezaOcupacao, string pDescricao, string pCodigo = "", string pIdExterno = "");
    }
}
