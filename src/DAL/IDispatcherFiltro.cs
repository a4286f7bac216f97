/*
 * Declares the reading of a user's saved filters of one TipoFiltro, and the insert, change and
 * removal of a Filtro.
 */
using IXTEREN.Cartao.DML;

namespace IXTEREN.Cartao.DAL
{
    internal interface IDispatcherFiltro
    {
        Filtros ConsultarFiltro(int pCodigoUsuario, TiposCartao.TipoFiltro pTipoFiltro);
        void AlterarFiltro(Filtro pFiltro);
        void ExcluirFiltro(Filtro pFiltro);
        void IncluirFiltro(Filtro pFiltro);
    }
}
