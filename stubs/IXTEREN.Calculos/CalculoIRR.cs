// Stand-in for the maker's calculation library IXTEREN.Calculos, which can't be had: the internal
// rate of return of a flow, the days and periods interest is counted on, and the principal of each
// instalment.
using IXTEREN.Calculos.DML;
using System;
using System.Linq;

namespace IXTEREN.Calculos
{
    public static class CalculoIRR
    {
        /// <summary>
        /// Days counted in business days (DU) or calendar days (DC).
        /// </summary>
        public enum ClDUDC
        {
            DU = 0,
            DC = 1
        }

        /// <summary>
        /// The yearly internal rate of return, in percent: the rate at which the values, each
        /// discounted over the days from the base date to its date (business days for DU) on a year
        /// of pBaseCalculo days, add up to the financed value.
        /// </summary>
        public static double Calc_Irr(TpJrSC pTipoJuros, ClFmJuros pForma, double pValorFinanciado, DateTime pDataBase, double[] pValores, DateTime[] pDatas, int pCarencia, double pBaseCalculo, ClDUDC pDuDc, string pLog)
        {
            double[] prazos = pDatas.Select(d => (pDuDc == ClDUDC.DU ? DiaUtil.L_DUC(pDataBase, d) : (d.Date - pDataBase.Date).TotalDays) / pBaseCalculo).ToArray();
            return TaxaInterna(pValorFinanciado, pValores, prazos) * 100;
        }

        /// <summary>
        /// The rate per unit of term at which the values, discounted over their terms, add up to
        /// the present value. The discounted sum falls as the rate rises, so the rate is found by
        /// halving the interval that holds it.
        /// </summary>
        internal static double TaxaInterna(double pValorPresente, double[] pValores, double[] pPrazos)
        {
            double minimo = -0.99;
            double maximo = 1;
            while (ValorDescontado(pValores, pPrazos, maximo) > pValorPresente && maximo < 1e9)
            {
                maximo *= 2;
            }
            for (int i = 0; i < 200 && maximo - minimo > 1e-15; i++)
            {
                double taxa = (minimo + maximo) / 2;
                if (ValorDescontado(pValores, pPrazos, taxa) > pValorPresente)
                    minimo = taxa;
                else
                    maximo = taxa;
            }
            return (minimo + maximo) / 2;
        }

        private static double ValorDescontado(double[] pValores, double[] pPrazos, double pTaxa)
        {
            double soma = 0;
            for (int i = 0; i < pValores.Length; i++)
            {
                soma += pValores[i] / Math.Pow(1 + pTaxa, pPrazos[i]);
            }
            return soma;
        }
    }

    public static class CalcUtil
    {
        /// <summary>
        /// The days of one period of the rate (a month) on the base: a twelfth of the year (30,
        /// 30.42 or 21 business days).
        /// </summary>
        public static double CclVlrPerJr(ClBaseClcJr pBase, ClPerJr pPeriodo)
        {
            return Juros.ConverterBaseClcJr(pBase) / 12;
        }

        /// <summary>
        /// The principal of each instalment: its value discounted at pTaxa (percent a period) over
        /// the days from the base date to its interest date, in periods of the base, to cents. The
        /// last instalment takes what rounding leaves, so the principals add up to the financed
        /// value.
        /// </summary>
        public static void L_PrinsParc(ClPrincParc pPrincParc, ClParcela pParcela, double pValorFinanciado, int pQuantidadeParcelas, DateTime pDataBase, double[] pValoresParcelas, Juros pJuros, double pTaxa, DateTime[] pDatasJuros, out double[] pPrincipais)
        {
            double periodo = CclVlrPerJr(pJuros.BaseClc, pJuros.TpPer);
            pPrincipais = new double[pQuantidadeParcelas];
            double soma = 0;
            for (int i = 0; i < pQuantidadeParcelas; i++)
            {
                double prazo = (pDatasJuros[i].Date - pDataBase.Date).TotalDays / periodo;
                pPrincipais[i] = Math.Round(pValoresParcelas[i] / Math.Pow(1 + pTaxa / 100, prazo), 2);
                soma += pPrincipais[i];
            }
            pPrincipais[pQuantidadeParcelas - 1] = Math.Round(pPrincipais[pQuantidadeParcelas - 1] + pValorFinanciado - soma, 2);
        }
    }

    public static class DiaUtil
    {
        /// <summary>
        /// The business days (weekdays) after the first date up to and including the last; zero
        /// when the last is not after the first.
        /// </summary>
        public static int L_DUC(DateTime pDataInicial, DateTime pDataFinal)
        {
            int dias = 0;
            for (DateTime data = pDataInicial.Date.AddDays(1); data <= pDataFinal.Date; data = data.AddDays(1))
            {
                if (data.DayOfWeek != DayOfWeek.Saturday && data.DayOfWeek != DayOfWeek.Sunday)
                    dias++;
            }
            return dias;
        }
    }
}
