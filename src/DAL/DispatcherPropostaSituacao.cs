using System.Data;

namespace IXTEREN.Cartao.DAL
{
    /// <summary>
    /// Lists proposals stuck at a given step of the approval workflow, identified by workflow code
    /// and activity number.
    /// </summary>
    internal class DispatcherPropostaSituacao : DispatcherBaseJD
    {
        private const string PROC_PROPOSTA_SITUACAO_CONSULTAR = "IXTEREN_SP_PROPOSTA_SITUACAO_CONSULTAR_V1";

        /// <summary>
        /// Lista de Propostas paradas em uma determinada situação
        /// </summary>
        /// <param name="pCodigoEsteira">Código da esteira</param>
        /// <param name="NumeroAtividade">Número da atividade</param>
        public DataSet ConsultarPropostasParadasNaSituacao(int pCodigoEsteira, int NumeroAtividade)
        {
            #region "Parâmetros da procedure"
            // Positional: workflow code first, then activity number; the raw DataSet is returned
            // unmapped.
            object[] param = new object[] { pCodigoEsteira, NumeroAtividade };
            #endregion
            return AcessoTabelasIXTEREN.ObterRegistros(PROC_PROPOSTA_SITUACAO_CONSULTAR, ref param);
        }
    }
}
