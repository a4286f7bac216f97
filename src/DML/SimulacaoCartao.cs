/*
 * Serializable holder that groups customer, employer, product, financing table and limit values.
 */
using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe SimulacaoCartao

    [Serializable]
    public class SimulacaoCartao
    {
        public TiposCartao.TipoProposta TipoProposta { get; set; }
        public string NomeCliente { get; set; }
        public string CPF { get; set; }
        public string Matricula { get; set; }
        public DateTime DataDeNascimento { get; set; }
        /// <summary>
        /// Stored apart from DataDeNascimento, and nothing here derives one from the other. A
        /// caller that changes the birth date has to update this value too.
        /// </summary>
        public double IdadeCliente { get; set; }
        public Empregador DadosEmpregador { get; set; }
        public Produto DadosProduto { get; set; }
        public TabFin TabelaDeFinanciamento { get; set; }
        public double ValorRMC { get; set; }
        public double LimiteCartao { get; set; }
        public double LimiteSaqueComplementar { get; set; }
        public double LimiteCompras { get; set; }
    }

    #endregion
}
