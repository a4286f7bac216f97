using IXTEREN.Cartao.DAL;
using IXTEREN.Cartao.DML;

namespace IXTEREN.Cartao.BLL
{
    /// <summary>
    /// Business layer for allowed e-mail domains. Each call opens its own dispatcher with no
    /// surrounding transaction. Domain strings are passed through exactly as given.
    /// </summary>
    public class BoEmailDominios
    {
        /// <summary>
        /// Incluir um dominio de email
        /// </summary>
        /// <param name="pDominio"></param>
        public void IncluirDominio(string pDominio)
        {
            DispatcherEmailDominios dispatcherEmailDominios = new DispatcherEmailDominios();
            dispatcherEmailDominios.IncluirDominio(pDominio);
        }

        /// <summary>
        /// Exclui um dominio de email
        /// </summary>
        /// <param name="pDominio"></param>
        public void ExcluirDominio(string pDominio)
        {
            DispatcherEmailDominios dispatcherEmailDominios = new DispatcherEmailDominios();
            dispatcherEmailDominios.ExcluirDominio(pDominio);
        }

        /// <summary>
        /// Consulta um dominio de email
        /// </summary>
        /// <param name="pDominio"></param>
        /// <returns></returns>
        public EmailDominios ConsultarDominios(string pDominio)
        {
            DispatcherEmailDominios dispatcherEmailDominios = new DispatcherEmailDominios();
            return dispatcherEmailDominios.ConsultarDominios(pDominio);
        }
    }
}
