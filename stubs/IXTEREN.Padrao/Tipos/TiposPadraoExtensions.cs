// Stand-in for the maker's base library IXTEREN.Padrao, which can't be had: the code<->enum
// converters of its shared enums in extension form, over those of IXTEREN.Padrao.DML.Tipos.
using IXTEREN.Util.Tipos;

namespace IXTEREN.Padrao.Tipos
{
    public static class TiposPadraoExtensions
    {
        public static DML.Tipos.TipoPessoa ConverterTipoPessoa(this string pValor)
        {
            return DML.Tipos.ConverterTipoPessoa(pValor);
        }

        public static DML.Tipos.TipoConta ConverterTipoConta(this int pValor)
        {
            return DML.Tipos.ConverterTipoConta(pValor);
        }

        public static int ConverterTipoConta(this DML.Tipos.TipoConta pValor)
        {
            return DML.Tipos.ConverterTipoConta(pValor);
        }

        /// <summary>
        /// The beneficiary type stored under the code; NaoDefinido for a null or unknown code.
        /// </summary>
        public static DML.Tipos.TipoBeneficiarioProposta ConverterTipoBeneficiarioProposta(this string pValor)
        {
            return DML.Tipos.DoCodigo(pValor, DML.Tipos.TipoBeneficiarioProposta.NaoDefinido);
        }

        public static string ConverterTipoBeneficiarioProposta(this DML.Tipos.TipoBeneficiarioProposta pValor)
        {
            return pValor.ToDefaultValue();
        }
    }
}
