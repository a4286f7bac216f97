/*
 * Checks a login and password against the user record loaded by BoUsuario, returning true with the
 * user's code or throwing an exception whose message gives the refusal; it never returns false.
 */
using IXTEREN.Acesso.BLL;
using IXTEREN.Acesso.DML;
using System;

namespace IXTEREN.Cartao.BLL
{
    public static class WsAuthUtil
    {
        public static bool AutenticaUsuario(string loginUsuario, string senha, out int codigoUsuario, out Usuario usuario)
        {
            BoUsuario boUsuario = new BoUsuario(Acesso.DML.TiposAcesso.TipoProduto.AppCartao);
            usuario = boUsuario.ConsultarUsuario_Login(loginUsuario);

            // An unknown login and a wrong password give the same message, so callers cannot tell
            // them apart.
            if (usuario == null || usuario.Senha != senha)
                throw new Exception("Usuario ou senha invalidos!");

            if (!usuario.Ativo)
                throw new Exception("Usuario inativo!");

            codigoUsuario = usuario.CodigoUsuario;
            return true;
        }
    }
}
