/*
 * Declares one call that runs a named procedure with a by-ref parameter array and returns a
 * DataSet.
 */
using System.Data;

namespace IXTEREN.Cartao.DAL
{
    public interface IBaseTabelas
    {
        DataSet ObterRegistros(string procName, ref object[] param);
    }
}
