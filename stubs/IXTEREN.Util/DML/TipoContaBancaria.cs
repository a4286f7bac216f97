// Stand-in for the maker's utility library IXTEREN.Util, which can't be had: kind of bank account,
// stored as its number.
namespace IXTEREN.Util.DML
{
    public enum TipoContaBancaria
    {
        NaoInformado = 0,
        ContaCorrente = 1,
        ContaPoupanca = 2,
        ContaSalario = 3,
        ContaPagamento = 4
    }
}
