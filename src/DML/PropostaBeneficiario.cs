using static IXTEREN.Padrao.DML.Tipos;
using IXTEREN.Padrao.Interfaces;
using System;

namespace IXTEREN.Cartao.DML
{
    /// <summary>
    /// Payee of a proposal payment: bank account, authorization codes, release date and amount.
    /// </summary>
    [Serializable()]
    public class PropostaBeneficiario : IPropostaBeneficiario
    {
        /// <summary>
        /// Links the payee to the proposal it belongs to.
        /// </summary>
        public int NumeroProposta { get; set; }

        /// <summary>
        /// Left at the enum's default value until it is set.
        /// </summary>
        public TipoBeneficiarioProposta TipoBeneficiario { get; set; }

        /// <summary>
        /// Nome do Beneficiario
        /// </summary>
        public string NomeBeneficiario { get; set; }

        /// <summary>
        /// CNPJ do Beneficiario
        /// </summary>
        public string CGCBeneficiario { get; set; }

        /// <summary>
        /// Tipo da Conta
        /// </summary>
        public TipoConta TipoConta { get; set; }

        /// <summary>
        /// Número do Banco
        /// </summary>
        public string NumeroBanco { get; set; }

        /// <summary>
        /// Número da Agência
        /// </summary>
        public string NumeroAgencia { get; set; }

        /// <summary>
        /// Número do Dígito Verificador da Agência
        /// </summary>
        public string NumeroDVAgencia { get; set; }

        /// <summary>
        /// Número da Conta
        /// </summary>
        public string NumeroConta { get; set; }

        /// <summary>
        /// Número do Dígito Verificador da Conta
        /// </summary>
        public string NumeroDVConta { get; set; }

        /// <summary>
        /// NSU Autorização
        /// </summary>
        public string NSU { get; set; }

        /// <summary>
        /// Número da Transação do Banco Central
        /// </summary>
        public string NroTransaction { get; set; }

        /// <summary>
        /// Data de Liberação do Pagamento
        /// </summary>
        public DateTime DataLiberacao { get; set; }

        /// <summary>
        /// Valor do Pagamento
        /// </summary>
        public double Valor { get; set; }

        /// <summary>
        /// Quantidade de Tentativas do TED de sucesso. Pode ser utilizado para integração com API de terceiros
        /// </summary>
        public int QuantidadeRetornosTED { get; set; }

        /// <summary>
        /// ID da COntraparte para integração com terceiro
        /// </summary>
        public string IDExterno { get; set; }
    }
}
