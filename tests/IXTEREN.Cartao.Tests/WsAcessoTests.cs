/*
 * Tests the access web service against canned stored-procedure results. DadosAcesso registers
 * user, origin and description tables in a DadosTeste, each test disposes it at its end, and the
 * service and WsAuthUtil read those rows. The first test checks the listing of users who share an
 * e-mail, with each one's origin and promoter. The second checks that bad credentials throw from
 * AutenticaUsuario but come back from the service as a failed status.
 */
using IXTEREN.Acesso.DML;
using IXTEREN.Cartao.BLL;
using WebAppCartao.Ws;

namespace IXTEREN.Cartao.Tests
{
    public class WsAcessoTests
    {
        /// <summary>
        /// The access database's users: the web-service caller, four users of one e-mail (a matrix,
        /// a promoter, a manager and a store) and an inactive one.
        /// </summary>
        private static DadosTeste DadosAcesso()
        {
            var dados = new DadosTeste();
            // Rows 2 to 5 share an e-mail, with the manager's written in upper case, so the
            // listing must match e-mails regardless of case. Row 6 has a different e-mail and is
            // inactive.
            dados.Procedure("ACESSO", "ACESSO_SP_USUARIO_CONSULTAR", DadosTeste.Tabela(
                new[] { "USCODUSU", "USLOGIN", "USSENHA", "USNOME", "USCPF", "USEMAIL", "USATIVO", "USCODEXT", "USCODORIG", "USTPUSU" },
                new object[] { 1, "ws", "segredo", "Serviço", "", "ws@ixteren", "S", "", 0, "I" },
                new object[] { 2, "mat", "m", "Usuário Matriz", "111", "equipe@alfa.com", "S", "E2", 10, "M" },
                new object[] { 3, "pro", "p", "Usuário Promotora", "222", "equipe@alfa.com", "S", "E3", 57, "P" },
                new object[] { 4, "ger", "g", "Usuário Gerente", "333", "EQUIPE@alfa.com", "S", "E4", 30, "G" },
                new object[] { 5, "loj", "l", "Usuário Loja", "444", "equipe@alfa.com", "S", "E5", 40, "L" },
                new object[] { 6, "velho", "v", "Inativo", "555", "outro@alfa.com", "N", "", 0, "I" }));
            // The manager has two origin rows and the store has one row marked I. The assertions
            // expect the manager's promoter to be 57 and the store's to be 58, both taken from
            // these rows.
            dados.Procedure("ACESSO", "ACESSO_SP_ORIGEM_USUARIO_CONSULTAR", DadosTeste.Tabela(
                new[] { "ORLOGIN", "ORTPORIG", "ORCODIGO", "ORDESCRICAO", "ORSITUACAO" },
                new object[] { "ger", "2", "57", "ALFA PROMOTORA", "A" },
                new object[] { "ger", "4", "40", "LOJA CENTRO", "A" },
                new object[] { "loj", "2", "58", "BETA PROMOTORA", "I" }));
            // Each description procedure returns one fixed row, so every user of a type gets that
            // type's description.
            dados.Procedure("IXTEREN_SP_MATRIZCONSULTA_DESCRICAO", DadosTeste.Tabela(new[] { "DESCRICAO" }, new object[] { "MATRIZ ALFA" }));
            dados.Procedure("IXTEREN_SP_PROMOTORACONSULTA_DESCRICAO", DadosTeste.Tabela(new[] { "DESCRICAO" }, new object[] { "ALFA PROMOTORA" }));
            dados.Procedure("IXTEREN_SP_GERENTECONSULTA_DESCRICAO", DadosTeste.Tabela(new[] { "DESCRICAO" }, new object[] { "GERENTE ALFA" }));
            dados.Procedure("IXTEREN_SP_LOJACONSULTA_DESCRICAO", DadosTeste.Tabela(new[] { "DESCRICAO" }, new object[] { "LOJA CENTRO" }));
            return dados;
        }

        [Fact]
        public void ConsultarUsuariosEmail_lista_os_usuarios_do_email_com_origem_e_promotora()
        {
            using var dados = DadosAcesso();

            // The caller logs in as "WS" while the stored login is "ws", so a successful call also
            // shows that the login comparison ignores case.
            ResponseUsuariosEmail resposta = new WsAcessoService().ConsultarUsuariosEmail("WS", "segredo", "equipe@alfa.com");

            Assert.True(resposta.StatusProcessamento.Status);
            // The order follows the user table. Neither the caller nor the inactive user appears,
            // since their e-mails differ.
            Assert.Equal(new[] { "mat", "pro", "ger", "loj" }, resposta.Usuarios.Select(u => u.Login));
            Assert.Equal(new[] { "MATRIZ ALFA", "ALFA PROMOTORA", "GERENTE ALFA", "LOJA CENTRO" }, resposta.Usuarios.Select(u => u.DescricaoOrigem));
            ResponseUsuariosListaEmail gerente = resposta.Usuarios[2];
            // The manager's user code 4, origin 30 and external code E4 come straight from its
            // user row. Its promoter 57 and that promoter's name come from the origin rows.
            Assert.Equal(4, gerente.CodigoUsuario);
            Assert.Equal(TiposAcesso.TipoUsuario.Gerente, gerente.TipoUsuario);
            Assert.Equal(30, gerente.CodigoOrigem);
            Assert.Equal("E4", gerente.CodigoExterno);
            Assert.Equal(57, gerente.CodigoPromotora);
            Assert.Equal("ALFA PROMOTORA", gerente.DescricaoPromotora);
            // The store user's promoter is read in any situation; the matrix user has none.
            Assert.Equal(58, resposta.Usuarios[3].CodigoPromotora);
            Assert.Equal(0, resposta.Usuarios[0].CodigoPromotora);
            Assert.Equal(string.Empty, resposta.Usuarios[0].DescricaoPromotora);
        }

        [Fact]
        public void AutenticaUsuario_recusa_senha_errada_e_usuario_inativo()
        {
            using var dados = DadosAcesso();

            Assert.True(WsAuthUtil.AutenticaUsuario("ws", "segredo", out int codigo, out Usuario usuario));
            Assert.Equal(1, codigo);
            Assert.Equal("Serviço", usuario.NomeUsuario);
            // A wrong password and an unknown login raise the same message, so the two cases can't
            // be told apart.
            Assert.Equal("Usuario ou senha invalidos!", Assert.Throws<Exception>(() => WsAuthUtil.AutenticaUsuario("ws", "errada", out codigo, out usuario)).Message);
            Assert.Equal("Usuario ou senha invalidos!", Assert.Throws<Exception>(() => WsAuthUtil.AutenticaUsuario("ninguem", "", out codigo, out usuario)).Message);

            var service = new WsAcessoService();
            // The service turns those exceptions into a failed status rather than letting them
            // escape.
            ResponseUsuariosEmail errada = service.ConsultarUsuariosEmail("ws", "errada", "equipe@alfa.com");
            ResponseUsuariosEmail inativo = service.ConsultarUsuariosEmail("velho", "v", "equipe@alfa.com");

            Assert.False(errada.StatusProcessamento.Status);
            Assert.Equal("Usuario ou senha invalidos!", errada.StatusProcessamento.MensagemErro);
            // On failure the user list stays null.
            Assert.Null(errada.Usuarios);
            Assert.False(inativo.StatusProcessamento.Status);
            // "velho" gives the right password, so the refusal comes from USATIVO being N, not
            // from the credentials.
            Assert.Equal("Usuario inativo!", inativo.StatusProcessamento.MensagemErro);
        }
    }
}
