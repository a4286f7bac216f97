using IXTEREN.Cartao.DML;

namespace IXTEREN.Cartao.DAL
{
    /// <summary>
    /// Define o sistema de registro dispatcher responsável por lidar com dados 
    /// de integração com o Banco BMP
    /// </summary>
    internal interface IDispatcherBPO
    {
        /// <summary>
        /// Returns the current endorsement status of a proposal with the BPO.
        /// </summary>
        PropostaBPO ConsultarSituacaoPropostaBPO(int pNumeroProposta);

        /// <summary>
        /// Returns the full status history, unlike the current-status query above.
        /// </summary>
        PropostasBPO ConsultarHistoricoPropostaBPO(int pNumeroProposta);

        /// <summary>
        /// Records the endorsement status, endorsed amount, message, loan code and ADE for the
        /// proposal.
        /// </summary>
        void IncluirSituacaoPropostaBPO(int pNumeroProposta, string pLogin, TiposCartao.BPOSituacaoAverbacao pSituacaoAverbacao, double pValorAverbado, string pMensagem, string pCodigoEmprestimo, string pADE);
    }
}
