// Stand-in for the maker's data library IXTEREN.Dados, which can't be had: the interface of a
// data object over one database (stored procedures, data sets, transactions).
using System.Data;

namespace IXTEREN.Dados
{
    public interface IDALDados
    {
        void BeginTrans();

        void Commit();

        void Rollback();

        int ExecuteCmd(string pRequisicao, ref object[] pParametros);

        void ExecuteCmdSemValidacao(string pRequisicao, string[] pNomes, ref object[] pValores, DbType[] pTipos, ParameterDirection[] pDirecoes);

        DataSet GetDataSet(string pRequisicao, ref object[] pParametros);

        DataSet GetDataSet(string pChave, string pSql);

        DataSet GetDataSetSemValidacao(string pRequisicao, string[] pNomes, ref object[] pValores, DbType[] pTipos, ParameterDirection[] pDirecoes);
    }

    /// <summary>
    /// A dispatcher whose data object can be handed in, so several of them share one connection.
    /// </summary>
    public interface IDispatcherBase
    {
        IDALDados DALDados { get; set; }
    }

    /// <summary>
    /// How the connection of a data object is found.
    /// </summary>
    public enum tpBaseConexao
    {
    }
}
