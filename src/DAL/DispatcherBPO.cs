/*
 * Stores and reads situation records for a proposal through three stored procedures. The insert
 * converts the situation enum and adds the current local time before sending its positional
 * values. Both queries send only the proposal number and map rows with one shared mapper. The
 * single query returns null when nothing comes back; the history query returns a collection that
 * is empty when no rows match.
 */
using IXTEREN.Cartao.DML;
using System;
using System.Data;
using System.Linq;

namespace IXTEREN.Cartao.DAL
{
    internal class DispatcherBPO : DispatcherBaseJD, IDispatcherBPO
    {
        #region Constantes - Nome procedures
        /// <summary>
        /// Each method's object array is positional, so its values must follow the exact parameter
        /// order of these procedures.
        /// </summary>
        private const string PROC_BPO_INCLUIR = "IXTEREN_SP_PROPOSTA_BPO_INCLUIR";
        private const string PROC_BPO_CONSULTAR_SITUACAO = "IXTEREN_SP_PROPOSTA_BPO_CONSULTAR_SITUACAO";
        private const string PROC_BPO_CONSULTAR_HISTORICO = "IXTEREN_SP_PROPOSTA_BPO_CONSULTAR_HISTORICO";
        #endregion
        
        // Incluir
        public void IncluirSituacaoPropostaBPO(int pNumeroProposta, string pLogin, TiposCartao.BPOSituacaoAverbacao pSituacaoAverbacao, double pValorAverbado, string pMensagem, string pCodigoEmprestimo, string pADE)
        {
            // Monta array de parâmetros de acordo com a procedure
            object[] param = new object[] { pNumeroProposta, pLogin, TiposCartao.ConverterBPOSituacaoAverbacao(pSituacaoAverbacao), pValorAverbado, pMensagem, pCodigoEmprestimo, pADE, DateTime.Now };

            // Chamar procedure inclusão
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_BPO_INCLUIR, ref param);
        }

        // Consultar
        public PropostaBPO ConsultarSituacaoPropostaBPO(int pNumeroProposta)
        {
            // Monta array de parâmetros de acordo com a procedure
            object[] param      = new object[] { pNumeroProposta };

            // Only the first row of the first table is used; other rows are ignored. If ds is
            // null, the ?. makes the comparison false and the method returns null.
            DataSet ds = AcessoTabelasIXTEREN.ObterRegistros(PROC_BPO_CONSULTAR_SITUACAO, ref param);
            PropostaBPO vPropostaBPO = null;

            // Verifica se houve algum retorno 
            if (ds?.Tables[0].Rows.Count > 0)
            {
                // Preenche o objeto de destino
                vPropostaBPO = PreencherDataSetPropostaBPO(ds.Tables[0].Rows[0]);
            }

            return vPropostaBPO;
        }

        // HISTORICO
        public PropostasBPO ConsultarHistoricoPropostaBPO(int pNumeroProposta)
        {
            // Monta array de parâmetros de acordo com a procedure
            object[] param = new object[] { pNumeroProposta };

            DataSet ds = AcessoTabelasIXTEREN.ObterRegistros(PROC_BPO_CONSULTAR_HISTORICO, ref param);
            PropostasBPO vPropostasBPO = new PropostasBPO();

            // Verifica se houve algum retorno 
            if (ds?.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                // Every row of the first table is mapped in the order the procedure returns it.
                // With no rows, the empty collection created above is returned instead of null.
                vPropostasBPO.AddRange(ds.Tables[0].AsEnumerable().Select(row =>
                                {
                                    return PreencherDataSetPropostaBPO(row);
                                }).ToList());
            }

            return vPropostasBPO;
        }

        private PropostaBPO PreencherDataSetPropostaBPO(DataRow dr)
        {
            // Preenche o objeto de destino
            return new PropostaBPO
            {
                NumeroProposta = Convert.ToInt32(dr["PBNRPROP"]),
                Sequencial = Convert.ToInt32(dr["PBNRSEQ"]),
                Login = Convert.ToString(dr["PBLOGIN"]),
                SituacaoAverbacao = TiposCartao.ConverterBPOSituacaoAverbacao(Convert.ToInt32(dr["PBSITAVB"])),
                ValorAverbado = Convert.ToDouble(dr["PBVLRAVB"]),
                Mensagem = Convert.ToString(dr["PBMENSAGEM"]),
                ADE = Convert.ToString(dr["PBADE"]),
                CodigoEmprestimo = Convert.ToString(dr["PBCODEMPREST"]),
                DataHoraSolicitacao = Convert.ToDateTime(dr["PBDTCAD"])
            };
        }
    }
}
