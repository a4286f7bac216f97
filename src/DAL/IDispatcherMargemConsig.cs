/*
 * Declares a single lookup that returns a MargemConsig for a CPF under a given layout string.
 */
using IXTEREN.Cartao.DML;

namespace IXTEREN.Cartao.DAL
{
    internal interface IDispatcherMargemConsig
    {
        MargemConsig ConsultarMargem(string pLayout, string pCPF);
    }
}
