/*
 * Serializable store record under an operator, plus a list type. It holds the legal identity,
 * contact details, a payout bank account with agency and account split from their check digits,
 * and access and status flags.
 */
using System;
using System.Collections.Generic;
using IXTEREN.Padrao.DML;

namespace IXTEREN.Cartao.DML
{
    #region Classe Loja

    [Serializable]
    public class Loja
    {
        public string Codigo { get; set; }
        /// <summary>
        /// Constructing a Loja also builds an Operador, which builds a Gerente, which builds a
        /// Promotora, so the whole chain exists but holds empty values.
        /// </summary>
        public Operador OperadorLoja { get; set; } = new Operador();
        public string NomeLoja { get; set; }
        /// <summary>
        /// TipoPessoa comes from IXTEREN.Padrao.DML; the document number is still held only in
        /// CNPJ.
        /// </summary>
        public Tipos.TipoPessoa TipoPessoa { get; set; }
        public string CNPJ { get; set; }
        public string Porte { get; set; }
        public string SituacaoCadastral { get; set; }
        public string Observacao { get; set; }
        public Endereco EnderecoComercial { get; set; } = new Endereco();
        public Telefone TelefoneComercial { get; set; } = new Telefone();
        public Telefone TelefoneCelular { get; set; } = new Telefone();
        public string Email { get; set; }
        public string NomeBeneficiario { get; set; }
        public string CGCBeneficiario { get; set; }
        public string NumeroBanco { get; set; }
        /// <summary>
        /// Agency and account each keep their check digit in a separate string, and as strings they
        /// keep any leading zeros.
        /// </summary>
        public string NumeroAgencia { get; set; }
        public string NumeroDVAgencia { get; set; }
        public string NumeroConta { get; set; }
        public string NumeroDVConta { get; set; }
        public bool PossuiAcessoScore { get; set; }
        public int CodigoPlano { get; set; }
        public bool LojaBalcao { get; set; }
        public bool BloqueiaNaoPerturbe { get; set; }
        public bool Ativo { get; set; }
        public BaseCadastro DadosCadastro { get; set; } = new BaseCadastro();
    }

    #endregion

    #region Classe Lojas

    [Serializable]
    public class Lojas : List<Loja>
    {
        /// <summary>
        /// Construtor vazio (para outras peneiras...)
        /// </summary>
        public Lojas() : base() { }
    }

    #endregion
}
