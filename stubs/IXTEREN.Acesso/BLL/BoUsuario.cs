// Stand-in for the maker's access library IXTEREN.Acesso, a sign-in service that can't be had:
// its users, read from and written to the database stand-in (database ACESSO). The procedure
// ACESSO_SP_USUARIO_CONSULTAR answers with the users table, one row a user.
using IXTEREN.Acesso.DML;
using IXTEREN.Dados;
using IXTEREN.Util.DAL;
using IXTEREN.Util.Tipos;
using System;
using System.Data;
using System.Linq;
using System.Net;
using System.Security;

namespace IXTEREN.Acesso.BLL
{
    public class BoUsuario
    {
        private const string PROC_USUARIO_CONSULTAR = "ACESSO_SP_USUARIO_CONSULTAR";
        private const string PROC_USUARIO_INCLUIR = "ACESSO_SP_USUARIO_INCLUIR";
        private const string PROC_ORIGEM_USUARIO_INCLUIR = "ACESSO_SP_ORIGEM_USUARIO_INCLUIR";

        private readonly TiposAcesso.TipoProduto produto;

        public BoUsuario(TiposAcesso.TipoProduto pProduto)
        {
            produto = pProduto;
        }

        /// <summary>
        /// The user of the login (letter case ignored); null when there is none.
        /// </summary>
        public Usuario ConsultarUsuario_Login(string pLogin)
        {
            return ConsultarUsuarios().FirstOrDefault(u => string.Equals(u.Login, pLogin, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Every user registered with the e-mail (letter case ignored); an empty list when none is.
        /// </summary>
        public Usuarios ConsultarUsuariosEmail(string pEmail)
        {
            Usuarios usuarios = new Usuarios();
            usuarios.AddRange(ConsultarUsuarios().Where(u => string.Equals(u.Email, pEmail, StringComparison.OrdinalIgnoreCase)));
            return usuarios;
        }

        /// <summary>
        /// Registers the user with its password and then each of its origins; returns the code the
        /// database gives the user (output parameter). The flags between the e-mail and the origins
        /// are stored as given.
        /// </summary>
        public int IncluirUsuario(string pLogin, SecureString pSenha, string pNomeUsuario, string pCPF, DateTime pDataNascimento,
            TiposAcesso.TipoUsuario pTipoUsuario, TiposAcesso.PerfilUsuario pPerfilUsuario, GruposUsuario pGrupos,
            TiposAcesso.TipoAcessoUsuario pTipoAcesso, string pEmail, int pCodigoOrigem, bool pTrocarSenha, bool pBloqueado,
            string pCodigoExterno, bool pSomenteConsulta, string pUsuarioInclusao, OrigemUsuario pOrigens,
            bool pAcessoExterno, bool pDuploFator, bool pAcionaApi)
        {
            IDALDados dados = FactoryDados.CreateDALDados(BoExtratoTransacao.BASE_ACESSO);
            object[] parametros = { produto.ToDefaultValue(), pLogin, new NetworkCredential(string.Empty, pSenha).Password, pNomeUsuario, pCPF,
                pDataNascimento, pTipoUsuario.ToDefaultValue(), pPerfilUsuario.ToDefaultValue(), pTipoAcesso.ToDefaultValue(), pEmail,
                pCodigoOrigem, pTrocarSenha, pBloqueado, pCodigoExterno, pSomenteConsulta, pUsuarioInclusao, pAcessoExterno, pDuploFator, pAcionaApi, 0 };
            dados.ExecuteCmd(PROC_USUARIO_INCLUIR, ref parametros);
            int codigoUsuario = Convert.ToInt32(parametros[parametros.Length - 1]);

            foreach (Origem origem in pOrigens.Origens)
            {
                object[] parametrosOrigem = { pOrigens.LoginUsuario, origem.TipoOrigem.ToDefaultValue(), origem.Codigo, origem.Descricao };
                dados.ExecuteCmd(PROC_ORIGEM_USUARIO_INCLUIR, ref parametrosOrigem);
            }

            return codigoUsuario;
        }

        private Usuarios ConsultarUsuarios()
        {
            object[] parametros = { produto.ToDefaultValue() };
            DataSet ds = FactoryDados.CreateDALDados(BoExtratoTransacao.BASE_ACESSO).GetDataSet(PROC_USUARIO_CONSULTAR, ref parametros);
            Usuarios usuarios = new Usuarios();
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                usuarios.Add(new Usuario
                {
                    CodigoUsuario = dr.FieldToInt("USCODUSU"),
                    Login = dr.FieldToString("USLOGIN"),
                    Senha = dr.FieldToString("USSENHA"),
                    NomeUsuario = dr.FieldToString("USNOME"),
                    CPF = dr.FieldToString("USCPF"),
                    Email = dr.FieldToString("USEMAIL"),
                    Ativo = dr.FieldToBoolean("USATIVO"),
                    CodigoExterno = dr.FieldToString("USCODEXT"),
                    CodigoOrigem = dr.FieldToInt("USCODORIG"),
                    TipoUsuario = dr.FieldToString("USTPUSU").GetEnumValueFromDefaultValue<TiposAcesso.TipoUsuario>()
                });
            }
            return usuarios;
        }
    }
}
