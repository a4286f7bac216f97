// Stand-in for the maker's utility library IXTEREN.Util, which can't be had: how the IOF of an
// operation is found.
namespace IXTEREN.Util.DML
{
    /// <summary>
    /// How the IOF of an operation is found: worked out by the regulation's rates (Padrao and the
    /// Decreto2219 variants) or given with the operation (Financiado).
    /// </summary>
    public enum TipoIOC
    {
        Padrao = 0,
        Decreto2219 = 1,
        Decreto2219_Pinheiro = 2,
        Financiado = 3
    }
}
