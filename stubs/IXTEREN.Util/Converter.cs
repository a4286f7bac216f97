// Stand-in for the maker's utility library IXTEREN.Util, which can't be had: formatting and
// parsing of values shown to users or stored as text.
using System;
using System.Globalization;

namespace IXTEREN.Util
{
    public static class Converter
    {
        private static readonly CultureInfo CulturaBrasil = new CultureInfo("pt-BR");

        /// <summary>
        /// A money value in the Brazilian form, e.g. 1234.5 gives "1.234,50".
        /// </summary>
        public static string FormataMonetario(double pValor)
        {
            return pValor.ToString("N2", CulturaBrasil);
        }

        public static string NullToString(string pValor)
        {
            return pValor ?? string.Empty;
        }

        /// <summary>
        /// A date written "dd/MM/yyyy" (with or without time) or in ISO form "yyyy-MM-dd".
        /// </summary>
        public static DateTime StringToDatetimeISO(string pData)
        {
            string[] formatos = { "dd/MM/yyyy", "dd/MM/yyyy HH:mm:ss", "yyyy-MM-dd", "yyyy-MM-ddTHH:mm:ss", "yyyy-MM-dd HH:mm:ss" };
            return DateTime.ParseExact(pData.Trim(), formatos, CultureInfo.InvariantCulture, DateTimeStyles.None);
        }
    }

    public static class DateTimeExtensions
    {
        /// <summary>
        /// The last day of the date's month, at the same time of day.
        /// </summary>
        public static DateTime UltimoDiaDoMes(this DateTime pData)
        {
            return pData.AddDays(DateTime.DaysInMonth(pData.Year, pData.Month) - pData.Day);
        }
    }

    public static class Constantes
    {
        /// <summary>
        /// How a yes flag is stored.
        /// </summary>
        public const string CondicaoSim = "S";

        /// <summary>
        /// The date stored where none was set.
        /// </summary>
        public static readonly DateTime DataIndeterminada = new DateTime(1900, 1, 1);
    }
}
