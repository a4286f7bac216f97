/*
 * Declares how email domains are queried, added and removed, each by its domain string.
 */
using IXTEREN.Cartao.DML;

namespace IXTEREN.Cartao.DAL
{
    internal interface IDispatcherEmailDominios
    {
        EmailDominios ConsultarDominios(string pDominio);
        void IncluirDominio(string pDominio);
        void ExcluirDominio(string pDominio);
    }
}
