// Stand-in for the maker's access library IXTEREN.Acesso, a sign-in service that can't be had: a
// user, its groups, origins and the workflow phases it may act on.
using IXTEREN.Padrao.Interfaces;
using System;
using System.Collections.Generic;

namespace IXTEREN.Acesso.DML
{
    [Serializable]
    public class Usuario
    {
        public int CodigoUsuario { get; set; }
        public string Login { get; set; }
        public string Senha { get; set; }
        public string NomeUsuario { get; set; }
        public string CPF { get; set; }
        public string Email { get; set; }
        public DateTime DataNascimento { get; set; }
        public bool Ativo { get; set; }
        public bool AcionaApi { get; set; }
        public string CodigoExterno { get; set; }
        public int CodigoOrigem { get; set; }
        public TiposAcesso.TipoUsuario TipoUsuario { get; set; }
        public TiposAcesso.PerfilUsuario PerfilUsuario { get; set; }
        public TiposAcesso.TipoAcessoUsuario TipoAcessoUsuario { get; set; }
        public IBaseCadastro DadosCadastro { get; set; } = new CadastroUsuario();
        public AlcadaUsuario AlcadaUsuario { get; set; } = new AlcadaUsuario();
    }

    /// <summary>
    /// Who registered and last changed a user, and when.
    /// </summary>
    [Serializable]
    internal class CadastroUsuario : IBaseCadastro
    {
        public DateTime DataDeCadastro { get; set; }
        public string UsuarioInclusao { get; set; }
        public DateTime DataDeAlteracao { get; set; }
        public string UsuarioAlteracao { get; set; }
    }

    [Serializable]
    public class Usuarios : List<Usuario>
    {
    }

    /// <summary>
    /// The workflow phases a user may act on.
    /// </summary>
    [Serializable]
    public class AlcadaUsuario
    {
        public string[] Fases { get; set; } = new string[0];
    }

    [Serializable]
    public class GruposUsuario
    {
    }

    /// <summary>
    /// The origins a user's login belongs to.
    /// </summary>
    [Serializable]
    public class OrigemUsuario
    {
        public string LoginUsuario { get; set; }
        public List<Origem> Origens { get; set; } = new List<Origem>();
    }
}
