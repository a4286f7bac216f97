/*
 * Declares how an API token is stored per system with its type, lifetime, access and refresh
 * tokens and login, and how it is read back by system.
 */
using IXTEREN.Cartao.DML;

namespace IXTEREN.Cartao.DAL
{
    public interface IDispatcherApiToken
    {
        void IncluirToken(string pSistema,
                          string pTokenType,
                          int pExpiresIn,
                          string pAccessToken,
                          string pRefreshToken,
                          string pLoginUsuario);

        APIToken ConsultarToken(string pSistema);
    }
}
