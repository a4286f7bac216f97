using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    /// <summary>
    /// Dados de desembolso de cliente para processamento BackOffice
    /// </summary>    
    [Serializable]
    public class Desembolso
    {
        /// <summary>
        /// Numero da Proposta
        /// </summary>
        public Int32 NumeroProposta { get; set; }
        /// <summary>
        /// Data Base da simulação
        /// </summary>
        public DateTime DataBase { get; set; }
        /// <summary>
        /// Data da Simulação 
        /// </summary>
        public DateTime DataSimulacao { get; set; }
        /// <summary>
        /// Data da Liberação
        /// </summary>
        public DateTime DataLiberacao { get; set; }
        /// <summary>
        /// Valor Emprestimo Liberado
        /// </summary>
        public Double ValorEmprestimo { get; set; }
        /// <summary>
        /// Valor da Tarifa de Abertura de Crédito
        /// </summary>
        public Double ValorTAC { get; set; }
        /// <summary>
        /// Valor do IOF
        /// </summary>
        public Double ValorIOF { get; set; }
        /// <summary>
        /// Valor Líquido liberado
        /// </summary>
        public Double ValorLiberado { get; set; }
        /// <summary>
        /// Valor da Parcela
        /// </summary>
        public Double ValorParcela { get; set; }
        /// <summary>
        /// Taxa mensal do CET
        /// </summary>
        public Double TaxaCETAM { get; set; }
        /// <summary>
        /// Taxa Anual do CET
        /// </summary>
        public Double TaxaCETAA { get; set; }
        /// <summary>
        /// Valor descontado de clube de beneficios
        /// </summary>
        public Double ValorClubeBeneficios { get; set; }
        /// <summary>
        /// Código de desembolso de Proposta
        /// </summary>
        /// <remarks>
        /// Não considerado
        /// </remarks>
        public String KeyDesembolso { get; set; }
        /// <summary>
        /// Data de Previsão do primeiro vencimento da parcela
        /// </summary>
        public DateTime DataPrimeiroVencimento { get; set; }
        /// <summary>
        /// Data de previsão do último vencimento da última parcela
        /// </summary>
        public DateTime DataUltimoVencimento { get; set; }

    }
    #region Classe Desembolsos

    /// <summary>
    /// Dados de desembolso de cliente para processamento no BackOffice
    /// </summary>
    [Serializable]
    public class Desembolsos : List<Desembolso>
    {
        /// <summary>
        /// Construtor padrão
        /// </summary>
        public Desembolsos() : base() { }
        /// <summary>
        /// Construtor parametrizado
        /// </summary>
        /// <param name="lista">
        /// Lista de desembolsos.
        /// </param>
        public Desembolsos(IEnumerable<Desembolso> lista) : base(lista) { }
    }

    #endregion
}
