using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    /// <summary>
    /// Card data of a proposal: name printed on the card, RMC margin and the total, withdrawal and
    /// purchase limits.
    /// </summary>
    [Serializable()]
    public class PropostaCartao
    {
        /// <summary>
        /// Número da Proposta
        /// </summary>
        public int NumeroProposta { get; set; }

        /// <summary>
        /// CPF do Cliente
        /// </summary>
        public string CPFCliente { get; set; }

        /// <summary>
        /// Matrícula do Cliente
        /// </summary>
        public string Matricula { get; set; }

        /// <summary>
        /// Nome do Cliente
        /// </summary>
        public string NomeCliente { get; set; }

        /// <summary>
        /// Nome do Cliente que vai no Cartão
        /// </summary>
        public string NomeClienteCartao { get; set; }

        /// <summary>
        /// Valor da Margem RMC
        /// </summary>
        public double ValorRMC { get; set; }

        /// <summary>
        /// Código do Empregador (Empresa que faz o desconto)
        /// </summary>
        public int CodigoEmpregador { get; set; }

        /// <summary>
        /// Nome do Empregador
        /// </summary>
        public string NomeEmpregador { get; set; }

        /// <summary>
        /// Código do Orgão Consignante (Orgão Responsável igual o empregador para iniciativa pública)
        /// </summary>
        public int CodigoOrgao { get; set; }

        /// <summary>
        /// Nome do Orgão Consignetne
        /// </summary>
        public string NomeOrgao { get; set; }

        /// <summary>
        /// Valor Limite Total CC
        /// </summary>
        public double ValorLimiteTotal { get; set; }

        /// <summary>
        /// Valor Limite Total para Saque
        /// </summary>
        public double ValorLimiteSaque { get; set; }

        /// <summary>
        /// Valor Limite Total para Compra
        /// </summary>
        public double ValorLimiteCompra { get; set; }
    }

    /// <summary>
    /// Named list of card proposals; the list constructor copies the items.
    /// </summary>
    public class PropostasCartao : List<PropostaCartao>
    {
        public PropostasCartao() { }
        public PropostasCartao(List<PropostaCartao> pList) : base(pList) { }
    }
}
