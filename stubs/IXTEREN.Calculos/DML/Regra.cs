// Stand-in for the maker's calculation library IXTEREN.Calculos, which can't be had: the rule of
// a calculation (IOF, rate bands, due dates).
using IXTEREN.Util.DML;
using System;
using System.Collections.Generic;

namespace IXTEREN.Calculos.DML
{
    #region Classe Regra

    [Serializable]
    public class Regra
    {
        public RegraPrincipal Principal { get; set; } = new RegraPrincipal();
        public RegraTaxaPrazos TaxaPrazos { get; set; } = new RegraTaxaPrazos();
    }

    [Serializable]
    public class RegraPrincipal
    {
        public TiposRegraCalculo TipoCalculo { get; set; }
    }

    /// <summary>
    /// Rates, terms, IOF and due dates of a rule. DiasPrimeiroVencimentoCarenciaFixa, when above
    /// zero, prices the instalment as if the first due date fell that many days after the base
    /// date.
    /// </summary>
    [Serializable]
    public class RegraTaxaPrazos
    {
        public RegraIOF Iof { get; set; } = new RegraIOF();
        public TiposMetodoParaCalculo MetodoCalculo { get; set; }
        public int DiasPrimeiroVencimentoCarenciaFixa { get; set; }
        public bool ValidaTaxaAPFaixaTaxa { get; set; }
        public bool UtilizarPropriaTaxaCL { get; set; }
        public RegraVencimento Vencimento { get; set; } = new RegraVencimento();
        public TaxasRegra Taxas { get; set; } = new TaxasRegra();
    }

    #endregion

    #region Classe RegraIOF

    [Serializable]
    public class RegraIOF
    {
        public TipoIOC Tipo { get; set; }
        public IOC IocRegra { get; set; } = new IOC();
    }

    /// <summary>
    /// The IOF: Financia adds it to the total financed; else Debita takes it from the net value.
    /// Valor is the IOF given with the operation (TipoIOC.Financiado).
    /// </summary>
    [Serializable]
    public class IOC
    {
        public TipoIOC TipoIOC { get; set; }
        public bool Financia { get; set; }
        public bool Debita { get; set; }
        public double Valor { get; set; }
    }

    #endregion

    #region Classe RegraVencimento

    [Serializable]
    public class RegraVencimento
    {
        public TiposPeriodicidadeVencimento PeriodicidadeVencimento { get; set; }
        public TiposCalculoParaVencimento CalculoParaVencimento { get; set; }
        public int NumeroDecimais { get; set; }
        public byte DiaDebito { get; set; }
        public ParametroFechamentoFolha FechamentoFolha { get; set; }
        public string DuDcFechamento { get; set; }
        public string DuDcFechamentoFolha { get; set; }
        public FaixasCarencia FaixaCarenciaFolhaPagamento { get; set; }
    }

    [Serializable]
    public class ParametroFechamentoFolha
    {
        public TiposFechamentoFolha FechamentoFolha { get; set; }
        public byte DiaFechamentoFixoFolha { get; set; }
    }

    [Serializable]
    public class FaixaCarencia
    {
        public short Inicial { get; set; }
        public short Final { get; set; }
    }

    [Serializable]
    public class FaixasCarencia : List<FaixaCarencia>
    {
        public FaixasCarencia() : base() { }
    }

    #endregion

    #region Classe TaxaRegra

    /// <summary>
    /// A rate of the rule and the instalment counts it applies to.
    /// </summary>
    [Serializable]
    public class TaxaRegra
    {
        public FaixaParcelas FaixaParcela { get; set; } = new FaixaParcelas();
        public FaixaTaxas FaixaTaxas { get; set; } = new FaixaTaxas();
        public double TaxaTabelao { get; set; }
    }

    /// <summary>
    /// The rates of a rule, and the client-rate bands accepted until their validity dates.
    /// </summary>
    [Serializable]
    public class TaxasRegra : List<TaxaRegra>
    {
        public TaxasRegra() : base() { }

        public List<TaxasPorValidade> FaixasValidade { get; set; } = new List<TaxasPorValidade>();
    }

    [Serializable]
    public class FaixaParcela
    {
        public int Inicial { get; set; }
        public int Final { get; set; }
    }

    [Serializable]
    public class FaixaParcelas : List<FaixaParcela>
    {
        public FaixaParcelas() : base() { }
    }

    [Serializable]
    public class FaixaTaxa
    {
        public double Inicial { get; set; }
        public double Final { get; set; }
    }

    [Serializable]
    public class FaixaTaxas : List<FaixaTaxa>
    {
        public FaixaTaxas() : base() { }
    }

    /// <summary>
    /// A band of client rates, written "0,01-999,00" (percent a month), accepted until Validade.
    /// </summary>
    [Serializable]
    public class TaxaPorValidade
    {
        public string FaixaTaxa { get; set; }
        public DateTime Validade { get; set; }
        public double Taxa { get; set; }
    }

    [Serializable]
    public class TaxasPorValidade : List<TaxaPorValidade>
    {
        public TaxasPorValidade() : base() { }
    }

    #endregion
}
