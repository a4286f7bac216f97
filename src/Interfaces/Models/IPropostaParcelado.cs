/*
 * Read-only figures for the installment part of a proposal: amounts, term, monthly and yearly
 * rates, financing table, due dates and the simulation inputs.
 */
using System;

namespace IXTEREN.Cartao.Interfaces.Models
{
    public interface IPropostaParcelado
    {
        int NumeroProposta { get; }

        double ValorSolicitado { get; }

        double ValorFinanciado { get; }

        double ValorIOF { get; }

        int Prazo { get; }

        double ValorParcela { get; }

        double ValorBruto { get; }

        double ValorLiquidoCliente { get; }

        double ValorTC { get; }

        double ValorComissaoFlat { get; }

        /// <summary>
        /// Rates come in Mes and Ano pairs for CL, AP, nominal and CET.
        /// </summary>
        double TaxaCLMes { get; }

        double TaxaCLAno { get; }

        double TaxaAPMes { get; }

        double TaxaAPAno { get; }

        double TaxaNominalMes { get; }

        double TaxaNominalAno { get; }

        double TaxaCETMes { get; }

        double TaxaCETAno { get; }

        /// <summary>
        /// The table is identified both by an int id and by a string number.
        /// </summary>
        int IDTabelaFinanciamento { get; }

        string NumeroTabela { get; }

        DateTime DataPrimeiroVencimento { get; }

        DateTime DataUltimoVencimento { get; }

        int TpCalcSimulacao { get; }

        double ValorSimulado { get; }

        int CarenciaSimulada { get; }
    }
}
