// Stand-in for the maker's calculation library IXTEREN.Calculos, which can't be had: the result
// of a simulation, with its instalments, expenses and rates.
using IXTEREN.Util.DML;
using System;
using System.Collections.Generic;

namespace IXTEREN.Calculos.DML
{
    #region Classe Simulacao

    /// <summary>
    /// A simulated operation. ValorFinanciado is the value asked for, ValorPrincipal the total
    /// financed (with the financed IOF and expenses), ValorLiquido what the client receives and
    /// ValorBruto the sum of the instalments.
    /// </summary>
    [Serializable]
    public class Simulacao
    {
        public DateTime DataBase { get; set; }
        public int QuantidadeParcelas { get; set; }
        public int Prazo { get; set; }
        public double ValorFinanciado { get; set; }
        public double ValorPrincipal { get; set; }
        public double ValorIOC { get; set; }
        public double ValorParcela { get; set; }
        public double ValorLiquido { get; set; }
        public double ValorBruto { get; set; }
        public DateTime Vencimento1oData { get; set; }
        public DateTime VencimentoUltimoData { get; set; }
        public SimulacaoTaxas Taxa { get; set; } = new SimulacaoTaxas();
        public Parcelas Parcelas { get; set; } = new Parcelas();
        public Despesas Despesas { get; set; } = new Despesas();
    }

    /// <summary>
    /// The rates of a simulation, in percent: AP on the total financed, CL the client's, the
    /// nominal rate of the contract and the CET on what the client receives.
    /// </summary>
    [Serializable]
    public class SimulacaoTaxas
    {
        public TaxaMesAno Ap { get; set; } = new TaxaMesAno();
        public TaxaMesAno Cl { get; set; } = new TaxaMesAno();
        public TaxaMesAno Nominal { get; set; } = new TaxaMesAno();
        public TaxaMesAno Cet { get; set; } = new TaxaMesAno();
    }

    /// <summary>
    /// A rate in percent a month and a year.
    /// </summary>
    [Serializable]
    public class TaxaMesAno
    {
        public double Mes { get; set; }
        public double Ano { get; set; }
    }

    #endregion

    #region Classe Parcela

    /// <summary>
    /// An instalment: its value is its principal plus its interest; interest runs from Datajuros1
    /// to Datajuros2.
    /// </summary>
    [Serializable]
    public class Parcela
    {
        public int Numero { get; set; }
        public double ValorParcela { get; set; }
        public DateTime DataVencimento { get; set; }
        public double PrincipalParcela { get; set; }
        public double JurosParcela { get; set; }
        public double IOCParcela { get; set; }
        public DateTime Datajuros1 { get; set; }
        public DateTime Datajuros2 { get; set; }
    }

    [Serializable]
    public class Parcelas : List<Parcela>
    {
        public Parcelas() : base() { }
    }

    #endregion

    #region Classe Despesa

    [Serializable]
    public class DespesaBase
    {
        public double Valor { get; set; }
    }

    /// <summary>
    /// An expense of the operation: Debita when it is taken from the net value, Isentar when it
    /// may be waived, ValorMaximo its cap.
    /// </summary>
    [Serializable]
    public class Despesa : DespesaBase
    {
        public JDEnum.TipoCalculoDespesa TipoCalculo { get; set; }
        public double ValorMaximo { get; set; }
        public double ValorIOFDespesa { get; set; }
        public bool Debita { get; set; }
        public bool Isentar { get; set; }
    }

    [Serializable]
    public class Despesas : List<Despesa>
    {
        public Despesas() : base() { }
    }

    #endregion
}
