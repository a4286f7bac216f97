/*
 * Declares insert, update, delete and listing of bucket parameter rows, each pairing a pCodConv
 * string with a bucket string. Rows are addressed by an int id, and listing returns them as a
 * DataSet.
 */
using System.Data;

namespace IXTEREN.Cartao.DAL
{
    internal interface IDispatcherParametrosBucket
    {
        void AtualizarParametrosBucket(int pId, string pCodConv, string pBucket);

        DataSet ConsultarParametrosBucket();

        void ExcluirParametrosBucket(int pId);

        int IncluirParametrosBucket(string pCodConv, string pBucket);
    }
}
