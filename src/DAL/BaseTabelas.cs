/*
 * Thin adapter over IDALDados that the dispatchers use to run stored procedures. The constructors
 * choose the data object, and the methods pass on a request name and a parameter array whose
 * elements the data layer may fill with output values.
 */
using IXTEREN.Dados;
using System.Data;

namespace IXTEREN.Cartao.DAL
{
    internal class BaseTabelas : IBaseTabelas
    {
        /// <summary>
        /// Every constructor sets it; the constructors that take pDados call FactoryDados only when
        /// pDados is null.
        /// </summary>
        internal IDALDados dados;

        public BaseTabelas()
        {
            dados = FactoryDados.CreateDALDados(Ambiente.SISTEMA_BPO);
        }

        public BaseTabelas(string pNomeUDL)
        {
            dados = FactoryDados.CreateDALDados(pNomeUDL);
        }

        public BaseTabelas(IDALDados pDados)
        {
            dados = pDados ?? FactoryDados.CreateDALDados(Ambiente.SISTEMA_BPO);
        }

        public BaseTabelas(IDALDados pDados, string pNomeUDL)
        {
            dados = pDados ?? FactoryDados.CreateDALDados(pNomeUDL);
        }

        public BaseTabelas(IDALDados pDados, string uDL, string pCodInstalacao)
        {
            dados = pDados ?? FactoryDados.CreateDALDados(uDL, pCodInstalacao);
        }

        public BaseTabelas(IDALDados pDados, string pNomeSistema, string pTipoDeRecuperacaoUsuarioSenhaBase, string pCodigoBackOffice, tpBaseConexao pTpBase)
        {
            dados = pDados ?? FactoryDados.CreateDALDados(pNomeSistema, pTipoDeRecuperacaoUsuarioSenhaBase, pCodigoBackOffice, pTpBase);
        }

        /// <summary>
        /// Returns true only when ExecuteCmd returns zero and false for any other value.
        /// </summary>
        public bool GravarRegistro(string pRequisicao, ref object[] pChave)
        {
            return dados.ExecuteCmd(pRequisicao, ref pChave) == 0;
        }

        public DataSet ObterRegistros(string pRequisicao, ref object[] pChave)
        {
            return dados.GetDataSet(pRequisicao, ref pChave);
        }

        public DataSet ObterRegistros2(string pChave, string pSql)
        {
            return dados.GetDataSet(pChave, pSql);
        }

        /// <summary>
        /// The name, value, type and direction arrays go straight through to
        /// GetDataSetSemValidacao.
        /// </summary>
        public DataSet ObterRegistros2(string pRequisicao, string[] pParamName, ref object[] pValor, DbType[] pTipos, ParameterDirection[] pDirection)
        {
            return dados.GetDataSetSemValidacao(pRequisicao, pParamName, ref pValor, pTipos, pDirection);
        }

        /// <summary>
        /// Unlike GravarRegistro, this returns ExecuteCmd's raw int so callers can read it
        /// themselves.
        /// </summary>
        public int ExecutarRequisicao(string pRequisicao, ref object[] pChave)
        {
            return dados.ExecuteCmd(pRequisicao, ref pChave);
        }

        public void ExecutarRequisicao(string pRequisicao, string[] pParamName, ref object[] pValor, DbType[] pTipos, ParameterDirection[] pDirection)
        {
            dados.ExecuteCmdSemValidacao(pRequisicao, pParamName, ref pValor, pTipos, pDirection);
        }

        /// <summary>
        /// Uses the same test as GravarRegistro: a record is reported as existing when ExecuteCmd
        /// returns zero.
        /// </summary>
        public bool VerificarExistenciaDeRegistro(string pRequisicao, ref object[] pChave)
        {
            return dados.ExecuteCmd(pRequisicao, ref pChave) == 0;
        }

        /// <summary>
        /// pChave is taken by value, so if ExecuteCmd replaces the array, the caller still holds
        /// the old one.
        /// </summary>
        public bool ExcluirRegistro(string pRequisicao, object[] pChave)
        {
            return dados.ExecuteCmd(pRequisicao, ref pChave) == 0;
        }

        public int AlterarRegistro(string pRequisicao, ref object[] pChave)
        {
            return dados.ExecuteCmd(pRequisicao, ref pChave);
        }
    }
}
