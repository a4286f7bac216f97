using System;
using System.Data;

namespace IXTEREN.Cartao.DAL
{
    internal class DispatcherCargaDados : DispatcherBaseJD
    {
        #region Constantes - Nome procedures
        private const string PROC_CARGA_ORIGENS = "IXTEREN_SP_CARGA_ORIGENS";
        private const string PROC_CARGA_ORIGENS_APAGAR = "IXTEREN_SP_CARGA_ORIGENS_APAGAR";
        private const string PROC_CARGA_ORIGENS_EXISTE = "IXTEREN_SP_CARGA_ORIGENS_EXISTE";
        #endregion
        
        public void ExecutarCargaOrigens(DateTime pDataReferencia, DateTime pDataIni, DateTime pDataFim, int pCodigoUsuario)
        {
            // The execution time is appended last, after the caller's reference date, period and
            // user code.
            object[] param = new object[] { pDataReferencia, pDataIni, pDataFim, pCodigoUsuario, DateTime.Now };
            
            // Chamar procedure de carga
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_CARGA_ORIGENS, ref param);
        }

        /// <summary>
        /// True when the existence procedure returns at least one row for the reference date; a
        /// null DataSet or no table counts as false.
        /// </summary>
        public bool ExisteCargaOrigens(DateTime pDataReferencia)
        {
            // Monta array de parâmetros de acordo com a procedure
            object[] param = new object[] { pDataReferencia };

            // Executa a procedure de consulta com os params informados
            DataSet ds = AcessoTabelasIXTEREN.ObterRegistros(PROC_CARGA_ORIGENS_EXISTE, ref param);

            return ((ds != null) && (ds.Tables.Count > 0) && (ds.Tables[0].Rows.Count > 0));
        }

        /// <summary>
        /// Removes the load for one reference date.
        /// </summary>
        public void ApagarCargaOrigens(DateTime pDataReferencia)
        {
            // Monta array de parâmetros de acordo com a procedure
            object[] param = new object[] { pDataReferencia };

            // Chamar procedure exclusão
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_CARGA_ORIGENS_APAGAR, ref param);
        }
    }
}
