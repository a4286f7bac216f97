/*
 * Serializable implementation of IPropostaParcelado. It stores a financed proposal's requested,
 * IOF, financed, gross and net amounts, term and installment, fees, rate pairs, table reference,
 * first and last due dates, and the simulation inputs. Every value is assigned from outside, and
 * the class computes nothing.
 */
using System;
using System.Collections.Generic;
using IXTEREN.Cartao.Interfaces.Models;

namespace IXTEREN.Cartao.DML
{
    #region Classe PropostaParcelado

    [Serializable]
    public class PropostaParcelado : IPropostaParcelado
    {
        public int NumeroProposta { get; set; }
        public double ValorSolicitado { get; set; }
        public double ValorIOF { get; set; }
        public double ValorFinanciado { get; set; }
        public int Prazo { get; set; }
        public double ValorParcela { get; set; }
        public double ValorBruto { get; set; }
        public double ValorLiquidoCliente { get; set; }
        public double ValorTC { get; set; }
        public double ValorComissaoFlat { get; set; }
        /// <summary>
        /// Each rate (CL, AP, Nominal, CET) is kept as a monthly and an annual value in separate
        /// properties. Nothing converts one into the other or checks that they agree.
        /// </summary>
        public double TaxaCLMes { get; set; }
        public double TaxaCLAno { get; set; }
        public double TaxaAPMes { get; set; }
        public double TaxaAPAno { get; set; }
        public double TaxaNominalMes { get; set; }
        public double TaxaNominalAno { get; set; }
        public double TaxaCETMes { get; set; }
        public double TaxaCETAno { get; set; }
        public int IDTabelaFinanciamento { get; set; }
        public string NumeroTabela { get; set; }
        public DateTime DataPrimeiroVencimento { get; set; }
        public DateTime DataUltimoVencimento { get; set; }
        /// <summary>
        /// TpCalcSimulacao, ValorSimulado and CarenciaSimulada record the simulation inputs as
        /// plain numbers that default to 0.
        /// </summary>
        public int TpCalcSimulacao { get; set; }
        public double ValorSimulado { get; set; }
        public int CarenciaSimulada { get; set; }
    }

    #endregion
}
