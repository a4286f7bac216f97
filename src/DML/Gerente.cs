/*
 * Serializable manager record tied to a promoter, with address, phones, e-mail and registration
 * data, plus a list type.
 */
using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe Gerente

    [Serializable]
    public class Gerente
    {
        public string Codigo { get; set; }
        /// <summary>
        /// Nested objects start as new empty instances, so DispatcherGerente.IncluirGerente can
        /// read their fields on a freshly built Gerente without hitting null.
        /// </summary>
        public Promotora PromotoraGerente { get; set; } = new Promotora();
        public string NomeGerente { get; set; }
        public string CPF { get; set; }
        public string NumeroCertificacao { get; set; }
        public Endereco EnderecoComercial { get; set; } = new Endereco();
        public Telefone TelefoneComercial { get; set; } = new Telefone();
        public Telefone TelefoneCelular { get; set; } = new Telefone();
        public string Email { get; set; }
        public BaseCadastro DadosCadastro { get; set; } = new BaseCadastro();
    }

    #endregion

    #region Classe Gerentes

    [Serializable]
    public class Gerentes : List<Gerente>
    {
    }

    #endregion
}
