/*
 * Runs a query, given as a key and SQL text, through the shared base access and returns its
 * DataSet.
 */
using IXTEREN.Dados;
using System.Data;

namespace IXTEREN.Cartao.DAL
{
    internal class DispatcherUtil : DispatcherBaseJD
    {
        public DataSet ObterRegistros(string pChave, string pSQL)
        {
            return AcessoTabelasIXTEREN.ObterRegistros2(pChave, pSQL);
        }
    }
}
