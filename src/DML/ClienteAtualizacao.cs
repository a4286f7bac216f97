using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe ClienteAtualizacao

    /// <summary>
    /// Tipo usado na propriedade WS_BuscaClienteAtualizacaoCadastral para conter todas as informações já definidas do cliente. Ou seja, conta com códigos e informações de horários e usuários
    /// </summary>
    /// <remarks>
    /// Não usar os dados para envio de atualização cadastral, pois direciona-se o ClienteBase.
    /// </remarks>

    [Serializable]
    public class ClienteAtualizacao
    {
        /// <summary>
        /// Propriedade Aberta
        /// </summary>
        public Int32 ID { get; set; }

        /// <summary>
        /// Propriedade Aberta
        /// </summary>
        public Int32 CodigoCliente { get; set; }

        /// <summary>
        /// Propriedade Aberta
        /// </summary>
        public Int32 CodigoHistoricoCliente { get; set; }

        /// <summary>
        /// Propriedade Aberta
        /// </summary>
        /// <remarks>
        /// Definido por default como Zero, por conta que não serve se já passou do status de retenção, e a partir disso é que o sistema faz vinculo com um codigo cliente novo
        /// </remarks>
        public Int32 CodigoClienteNovo { get; set; }

        /// <summary>
        /// Propriedade Aberta
        /// </summary>
        public String CPF { get; set; }

        /// <summary>
        /// Propriedade Aberta
        /// </summary>
        public String NomeCliente { get; set; }

        /// <summary>
        /// Propriedade Aberta
        /// </summary>
        public DateTime DataCadastro { get; set; }

        /// <summary>
        /// Propriedade Aberta
        /// </summary>
        public DateTime DataAlteracao { get; set; }

        /// <summary>
        /// Propriedade Aberta
        /// </summary>
        public String UsuarioCadastro { get; set; }

        /// <summary>
        /// Propriedade Aberta
        /// </summary>
        public String UsuarioAlteracao { get; set; }

        /// <summary>
        /// Propriedade Aberta
        /// </summary>
        /// <remarks>
        /// Definida por default para Cadastro. Contudo pode ser alterado para Aprovado (2), Não Aprovado (3) ou Aprovado com restrição (9)
        /// </remarks>
        public TiposCartao.TipoSituacaoProposta StatusCadastro { get; set; }

        /// <summary>
        /// Propriedade Aberta
        /// </summary>
        public string StatusCadastroString { get; set; }

    }

    #endregion

    #region Classe ClientesAtualizacao

    /// <summary>
    /// Lista de Clientes para Atualização Cadastral
    /// </summary>
    /// <remarks>
    /// Utilizado em <see cref="ClienteAtualizacao"/> para WS_BuscaClienteAtualizacaoCadastral.
    /// </remarks>
    [Serializable]
    public class ClientesAtualizacao : List<ClienteAtualizacao>
    {
        /// <summary>
        /// Construtor vazio (para outras peneiras...)
        /// </summary>
        public ClientesAtualizacao() : base() { }
        /// <summary>
        /// Construtor
        /// </summary>
        /// <param name="pList"></param>
        public ClientesAtualizacao(List<ClienteAtualizacao> pList) : base(pList) { }
    }

    #endregion
}
