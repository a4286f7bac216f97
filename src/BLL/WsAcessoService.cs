/*
 * Answers a web-service query for the users registered under an e-mail address.
 * WsAuthUtil.AutenticaUsuario first checks the caller's login and password, and BoUsuario then
 * returns the matching users. Each user gets a description of its origin and its first promotora
 * origin before being copied into a ResponseUsuariosListaEmail. Any exception, including a refused
 * login, becomes Status false with the exception message, so callers inspect StatusProcessamento
 * instead of catching errors.
 */
using IXTEREN.Acesso.BLL;
using IXTEREN.Acesso.DML;
using static IXTEREN.Acesso.DML.TiposAcesso;
using System;
using System.Collections.Generic;
using WebAppCartao.Ws;

namespace IXTEREN.Cartao.BLL
{
    public class WsAcessoService
    {
        public ResponseUsuariosEmail ConsultarUsuariosEmail(string pLoginUsuario, string pSenha, string pEmail)
        {
            // The status starts as success with an empty message, and only the catch block below
            // ever changes it.
            ResponseUsuariosEmail retorno = new ResponseUsuariosEmail();
            retorno.StatusProcessamento = new StatusProcessamento();
            retorno.StatusProcessamento.Status = true;
            retorno.StatusProcessamento.MensagemErro = string.Empty;

            try
            {
                int codigoUsuario;
                Usuario usuario;

                // AutenticaUsuario reports bad credentials or an inactive user by throwing rather
                // than by returning false, so those cases end in the catch with its message as
                // MensagemErro.
                if (WsAuthUtil.AutenticaUsuario(pLoginUsuario, pSenha, out codigoUsuario, out usuario))
                {
                    BoUsuario boUsuario = new BoUsuario(TipoProduto.AppCartao);

                    Usuarios usuarios = boUsuario.ConsultarUsuariosEmail(pEmail);

                    // When no user matches, Usuarios is left null rather than set to an empty
                    // list.
                    if (usuarios != null && usuarios.Count > 0)
                    {
                        retorno.Usuarios = new List<ResponseUsuariosListaEmail>();

                        foreach (Usuario item in usuarios)
                        {
                            string descricaoOrigem = string.Empty;

                            // The origin description is looked up according to the user's type; a
                            // type other than Matriz, Promotora, Gerente or Loja keeps the empty
                            // description.
                            if (item.TipoUsuario == TipoUsuario.Matriz)
                            {
                                BoMatriz boMatriz = new BoMatriz();
                                descricaoOrigem = boMatriz.ConsultarDescricaoMatriz(item.CodigoOrigem);
                            }
                            else if (item.TipoUsuario == TipoUsuario.Promotora)
                            {
                                BoPromotora boPromotora = new BoPromotora();
                                descricaoOrigem = boPromotora.ConsultarDescricaoPromotora(item.CodigoOrigem);
                            }
                            else if (item.TipoUsuario == TipoUsuario.Gerente)
                            {
                                BoGerente boGerente = new BoGerente();
                                descricaoOrigem = boGerente.ConsultarDescricaoGerente(item.CodigoOrigem);
                            }
                            else if (item.TipoUsuario == TipoUsuario.Loja)
                            {
                                BoLoja boLoja = new BoLoja();
                                descricaoOrigem = boLoja.ConsultarDescricaoLoja(item.CodigoOrigem);
                            }

                            // The promotora is fetched separately from the user's own origin, by
                            // login, and only its first entry is used; a null or empty result
                            // leaves code 0 and an empty description.
                            List<Origem> promotora = new BoOrigemUsuario(TipoProduto.AppCartao).ConsultarOrigens_Usuario(TipoOrigem.Promotora, item.Login, TipoSituacao.Nenhuma);

                            int codigoPromotora = 0;
                            string descricaoPromotora = string.Empty;
                            if (promotora?.Count > 0)
                            {
                                // If this conversion throws, the catch marks the whole call as
                                // failed, while entries already added to Usuarios stay in the
                                // list.
                                codigoPromotora = Convert.ToInt32(promotora[0].Codigo);
                                descricaoPromotora = promotora[0].Descricao;
                            }

                            retorno.Usuarios.Add(
                                new ResponseUsuariosListaEmail()
                                {
                                    CodigoUsuario = item.CodigoUsuario,
                                    Login = item.Login,
                                    Nome = item.NomeUsuario,
                                    CPF = item.CPF,
                                    Email = item.Email,
                                    TipoUsuario = item.TipoUsuario,
                                    CodigoExterno = item.CodigoExterno,
                                    CodigoOrigem = item.CodigoOrigem,
                                    DescricaoOrigem = descricaoOrigem,
                                    CodigoPromotora = codigoPromotora,
                                    DescricaoPromotora = descricaoPromotora
                                });
                        }
                    }

                }
            }
            catch (Exception e)
            {
                // Response.Redirect crasha se a Action estiver dentro do Try!!!
                if (e.GetType().Name != "ThreadAbortException")
                {
                    // Reached only for exceptions other than ThreadAbortException, which is
                    // matched by type name and leaves the status untouched.
                    retorno.StatusProcessamento.Status = false;
                    retorno.StatusProcessamento.MensagemErro = e.Message;
                }
            }

            return retorno;
        }
    }

}
