/*
 * Declares, keyed by proposal number, one insert of an SAA averbação result and three reads. Only
 * ConsultarHistoricoPropostaSAA returns the collection type PropostasSAA; the other two reads
 * return a single PropostaSAA.
 */
using IXTEREN.Cartao.DML;
using static IXTEREN.Cartao.DML.TiposCartao;

namespace IXTEREN.Cartao.DAL
{
    interface IDispatcherSAA
    {
        PropostasSAA ConsultarHistoricoPropostaSAA(int pNumeroProposta);
        PropostaSAA ConsultarIDPropostaSAA(int pNumeroProposta);
        PropostaSAA ConsultarSituacaoPropostaSAA(int pNumeroProposta);
        void IncluirSituacaoPropostaSAA(int pNumeroProposta, string pLogin,
                    SAASituacaoAverbacao pSituacaoAverbacao, double pValorAverbado, string pMensagem, string pIDSaa);
    }
}
