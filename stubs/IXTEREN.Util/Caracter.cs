// Stand-in for the maker's utility library IXTEREN.Util, which can't be had: text helpers for
// codes, documents and names.
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace IXTEREN.Util
{
    public static class Caracter
    {
        /// <summary>
        /// The text padded with zeros on the left to the size given; null counts as empty.
        /// </summary>
        public static string StrZ(string pTexto, int pTamanho)
        {
            return (pTexto ?? string.Empty).Trim().PadLeft(pTamanho, '0');
        }

        /// <summary>
        /// Only the digits of the text; null gives empty.
        /// </summary>
        public static string OnlyNr(string pTexto)
        {
            return new string((pTexto ?? string.Empty).Where(char.IsDigit).ToArray());
        }

        /// <summary>
        /// Accents become plain letters, and what is not a letter, digit or space is dropped.
        /// </summary>
        public static string RemoverCaracteresEspeciais(string pTexto)
        {
            return Regex.Replace(RemoverAcentos(pTexto), "[^A-Za-z0-9 ]", string.Empty);
        }

        /// <summary>
        /// Accents become plain letters, and what is not printable ASCII is dropped.
        /// </summary>
        public static string ManterCaracteresASCII(string pTexto)
        {
            return new string(RemoverAcentos(pTexto).Where(c => c >= ' ' && c <= '~').ToArray());
        }

        private static string RemoverAcentos(string pTexto)
        {
            string decomposto = (pTexto ?? string.Empty).Normalize(NormalizationForm.FormD);
            return new string(decomposto.Where(c => CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark).ToArray()).Normalize(NormalizationForm.FormC);
        }
    }
}
