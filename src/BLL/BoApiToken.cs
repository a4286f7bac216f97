/*
 * Stores and reads API tokens by system name by passing every call to an IDispatcherApiToken,
 * either the default one or one supplied through the second constructor.
 */
using IXTEREN.Cartao.DAL;
using IXTEREN.Cartao.DAL.Dispatchers;
using IXTEREN.Cartao.DML;

namespace IXTEREN.Cartao.BLL
{
    public class BoApiToken
    {
        private readonly IDispatcherApiToken dspApiToken;

        public BoApiToken()
        {
            dspApiToken = new DispatcherApiToken();
        }

        /// <summary>
        /// The given dispatcher is used as is, with no null check.
        /// </summary>
        public BoApiToken(IDispatcherApiToken pDspApiToken)
        {
            dspApiToken = pDspApiToken;
        }

        public void IncluirToken(string pSistema, string pTokenType, int pExpiresIn, string pAccessToken, string pRefreshToken, string pLoginUsuario)
        {
            dspApiToken.IncluirToken(pSistema, pTokenType, pExpiresIn, pAccessToken, pRefreshToken, pLoginUsuario);
        }

        public APIToken ConsultarToken(string pSistema)
        {
            return dspApiToken.ConsultarToken(pSistema);
        }
    }
}
