// Stand-in for the maker's access library IXTEREN.Acesso, which can't be had: the enums of users,
// origins and routines, each stored under its [DefaultValue] code.
using IXTEREN.Util.Tipos;
using System.ComponentModel;

namespace IXTEREN.Acesso.DML
{
    public class TiposAcesso
    {
        public enum PerfilUsuario
        {
            [DefaultValue("P")] Padrao = 0
        }

        public enum RotinaTransacao
        {
            [DefaultValue("0")] Nenhuma = 0,
            [DefaultValue("1")] AlteracaoCadastroPromotora = 1,
            [DefaultValue("2")] CartaoEstabelecimento_AlterarCadastro = 2,
            [DefaultValue("3")] Tabela = 3,
            [DefaultValue("4")] Empregador = 4
        }

        public enum TipoAcessoUsuario
        {
            [DefaultValue("M")] DoMenu = 0
        }

        /// <summary>
        /// Stored as its number in text.
        /// </summary>
        public enum TipoOrigem
        {
            [DefaultValue("0")] Nenhuma = 0,
            [DefaultValue("1")] Matriz = 1,
            [DefaultValue("2")] Promotora = 2,
            [DefaultValue("3")] Gerente = 3,
            [DefaultValue("4")] Loja = 4,
            [DefaultValue("5")] Empregador = 5
        }

        public enum TipoProduto
        {
            [DefaultValue("CARTAO")] Cartao = 0,
            [DefaultValue("UTIL")] Utilitarios = 1,
            [DefaultValue("APPCARTAO")] AppCartao = 2
        }

        public enum TipoSituacao
        {
            [DefaultValue("")] Nenhuma = 0,
            [DefaultValue("A")] Ativo = 1,
            [DefaultValue("I")] Inativo = 2
        }

        public enum TipoUsuario
        {
            [DefaultValue("")] Nenhum = 0,
            [DefaultValue("M")] Matriz = 1,
            [DefaultValue("P")] Promotora = 2,
            [DefaultValue("G")] Gerente = 3,
            [DefaultValue("L")] Loja = 4,
            [DefaultValue("I")] Interno = 5
        }

        public static string ConverterTipoSituacao(TipoSituacao pEnum)
        {
            return pEnum.ToDefaultValue();
        }

        public static string ConverterTipoUsuario(TipoUsuario pEnum)
        {
            return pEnum.ToDefaultValue();
        }
    }
}
