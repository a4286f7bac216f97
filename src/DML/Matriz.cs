/*
 * Serializable head-office record, plus a list type. It holds the name, CNPJ and contact details,
 * switches for per-store product separation and for campaigns, an active flag, registration data
 * and an account.
 */
using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe Matriz

    [Serializable]
    public class Matriz
    {
        public string Codigo { get; set; }
        public string NomeMatriz { get; set; }
        public string CNPJ { get; set; }
        /// <summary>
        /// Address, phones, registration data and Conta start as new empty objects, so a new Matriz
        /// never has these null, though their fields are unset.
        /// </summary>
        public Endereco EnderecoComercial { get; set; } = new Endereco();
        public Telefone TelefoneComercial { get; set; } = new Telefone();
        public Telefone TelefoneCelular { get; set; } = new Telefone();
        public string Email { get; set; }
        public bool SeparaProdutosPorLoja { get; set; }
        public bool PossuiCampanhas { get; set; }
        public bool Ativo { get; set; }
        public BaseCadastro DadosCadastro { get; set; } = new BaseCadastro();
        public Conta Conta { get; set; } = new Conta();
    }

    #endregion

    #region Classe Matrizes

    [Serializable]
    public class Matrizes : List<Matriz>
    {
        /// <summary>
        /// Construtor vazio (para outras peneiras...)
        /// </summary>
        public Matrizes() : base() { }
    }

    #endregion
}
