// Stand-in for the maker's calculation library IXTEREN.Calculos, which can't be had: how interest
// is counted, and the enums of the calculation.
using System;

namespace IXTEREN.Calculos.DML
{
    /// <summary>
    /// How interest is counted: the days of the year (BaseClc), the period of the rate (TpPer) and
    /// its form.
    /// </summary>
    [Serializable]
    public class Juros
    {
        public ClBaseClcJr BaseClc { get; set; }
        public ClFmJuros FmJuros { get; set; }
        public TpJrSC TpSC { get; set; }
        public ClPerJr TpPer { get; set; }

        /// <summary>
        /// The base of a year of 360, 365 or 252 days; throws for any other.
        /// </summary>
        public static ClBaseClcJr ConverterBaseClcJr(double pBase)
        {
            if (!Enum.IsDefined(typeof(ClBaseClcJr), (int)pBase) || (int)pBase != pBase)
            {
                throw new ArgumentException($"Base de cálculo de juros {pBase} inválida: informe 360, 365 ou 252.");
            }
            return (ClBaseClcJr)(int)pBase;
        }

        /// <summary>
        /// The days of the base's year: 360, 365 or 252.
        /// </summary>
        public static double ConverterBaseClcJr(ClBaseClcJr pBase)
        {
            return (int)pBase;
        }
    }

    /// <summary>
    /// The days of a year interest is counted on: calendar days on 360 or 365, or business days on
    /// 252.
    /// </summary>
    public enum ClBaseClcJr
    {
        DC360 = 360,
        DC365 = 365,
        DU252 = 252
    }

    public enum ClPerJr
    {
        Mensal = 2
    }

    /// <summary>
    /// Interest compounds over the fraction of the period (the only form the calculation knows).
    /// </summary>
    public enum ClFmJuros
    {
        Exponencial = 0
    }

    public enum TpJrSC
    {
        Simples = 0
    }

    /// <summary>
    /// Instalments paid at the end of their period.
    /// </summary>
    public enum ClParcela
    {
        Normal = 0
    }

    /// <summary>
    /// The principal of an instalment is its present value.
    /// </summary>
    public enum ClPrincParc
    {
        Presente = 0
    }

    /// <summary>
    /// The value the calculation solves: the instalment from the financed value (VlrFinanciado),
    /// the financed value from the instalment (VlrParcela), or the rates from both (CET).
    /// </summary>
    public enum ValorMeta
    {
        VlrFinanciado = 0,
        VlrParcela = 1,
        CET = 2
    }

    public enum TiposCalculoTxCetAm
    {
        Passo1 = 0
    }

    public enum TiposMetodoParaCalculo
    {
        Normalizacao = 0,
        NormalizacaoAD = 1,
        NormalizadoFixAtuario = 2,
        Legado = 3
    }

    public enum Tipo1oVencimento
    {
        Data = 0
    }

    public enum TipoFluxoLeasing
    {
        Normal = 0,
        InformarVencimentosFlexiveis = 1
    }

    public enum TiposCalculoParaVencimento
    {
        Parcela = 0,
        DiasCorridos = 1
    }

    public enum TiposPeriodicidadeVencimento
    {
        Mensal = 0,
        ParcelasFIXAS = 1
    }

    public enum TiposFechamentoFolha
    {
        Dia = 0
    }

    public enum TiposMoraProduto
    {
        TaxaPadraoEmpresa = 0
    }

    public enum TiposRegraCalculo
    {
        Valor = 0
    }
}
