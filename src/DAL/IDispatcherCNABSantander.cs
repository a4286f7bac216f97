/*
 * Declares one query that returns a DataSet of proposals for a CNAB remittance.
 */
using System.Data;

namespace IXTEREN.Cartao.DAL
{
    internal interface IDispatcherCNABSantander
    {
        DataSet ConsultarPropostasRemessaCNAB();
    }
}
