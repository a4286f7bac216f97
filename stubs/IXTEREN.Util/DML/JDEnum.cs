// Stand-in for the maker's utility library IXTEREN.Util, which can't be had: the enums of the
// calculations that are nested in a class.
namespace IXTEREN.Util.DML
{
    public class JDEnum
    {
        /// <summary>
        /// How an expense's value is worked out: a fixed value (Fixo, ValorPorCPF, TaxaCredenciamento),
        /// a value for each instalment (ValorPorPMT) or a percentage of the financed value
        /// (TaxaCredenciamentoPercent).
        /// </summary>
        public enum TipoCalculoDespesa
        {
            Fixo = 0,
            ValorPorPMT = 1,
            ValorPorCPF = 2,
            TaxaCredenciamento = 3,
            TaxaCredenciamentoPercent = 4,
            SeguroPrestamista = 5
        }
    }
}
