// Stand-in for the maker's utility library IXTEREN.Util, which can't be had: reading the columns
// of a data row, where a missing column or a DBNull gives the default.
using System;
using System.Data;
using System.Globalization;

namespace IXTEREN.Util.DAL
{
    public static class DataRowExtensions
    {
        public static bool ExisteCampo(this DataRow pRow, string pCampo)
        {
            return pRow.Table.Columns.Contains(pCampo);
        }

        public static bool TemRegistros(this DataSet pDataSet)
        {
            return pDataSet != null && pDataSet.Tables.Count > 0 && pDataSet.Tables[0].Rows.Count > 0;
        }

        public static string FieldToString(this DataRow pRow, string pCampo)
        {
            return FieldToString(pRow, pCampo, string.Empty);
        }

        /// <summary>
        /// The value as text in the current culture, as the callers read it back.
        /// </summary>
        public static string FieldToString(this DataRow pRow, string pCampo, string pPadrao)
        {
            object valor = Valor(pRow, pCampo);
            return valor == null ? pPadrao : Convert.ToString(valor);
        }

        public static int FieldToInt(this DataRow pRow, string pCampo)
        {
            return FieldToInt(pRow, pCampo, 0);
        }

        public static int FieldToInt(this DataRow pRow, string pCampo, int pPadrao)
        {
            object valor = Valor(pRow, pCampo);
            return valor == null ? pPadrao : Convert.ToInt32(valor, CultureInfo.InvariantCulture);
        }

        public static double FieldToDouble(this DataRow pRow, string pCampo)
        {
            return FieldToDouble(pRow, pCampo, 0);
        }

        public static double FieldToDouble(this DataRow pRow, string pCampo, double pPadrao)
        {
            object valor = Valor(pRow, pCampo);
            return valor == null ? pPadrao : Convert.ToDouble(valor, CultureInfo.InvariantCulture);
        }

        public static DateTime FieldToDateTime(this DataRow pRow, string pCampo)
        {
            object valor = Valor(pRow, pCampo);
            return valor == null ? DateTime.MinValue : Convert.ToDateTime(valor, CultureInfo.InvariantCulture);
        }

        public static bool FieldToBoolean(this DataRow pRow, string pCampo)
        {
            return FieldToBoolean(pRow, pCampo, false);
        }

        /// <summary>
        /// A flag stored as a bool, a number (non-zero is true) or a text ("S", "1", "T" or "true").
        /// </summary>
        public static bool FieldToBoolean(this DataRow pRow, string pCampo, bool pPadrao)
        {
            object valor = Valor(pRow, pCampo);
            if (valor == null)
            {
                return pPadrao;
            }
            if (valor is bool logico)
            {
                return logico;
            }
            string texto = Convert.ToString(valor, CultureInfo.InvariantCulture).Trim().ToUpperInvariant();
            double numero;
            if (double.TryParse(texto, NumberStyles.Any, CultureInfo.InvariantCulture, out numero))
            {
                return numero != 0;
            }
            return texto == "S" || texto == "T" || texto == "TRUE";
        }

        /// <summary>
        /// The column's value; null for a missing column, a DBNull or a blank text.
        /// </summary>
        private static object Valor(DataRow pRow, string pCampo)
        {
            if (!pRow.Table.Columns.Contains(pCampo))
            {
                return null;
            }
            object valor = pRow[pCampo];
            if (valor == null || valor is DBNull || (valor is string texto && texto.Trim().Length == 0))
            {
                return null;
            }
            return valor;
        }
    }
}

namespace IXTEREN.Util.DAL.Base { internal static class Namespace { } }
