/*
 * Groups dashboard data: two lists of proposal counts by situation and one summary of store
 * counts.
 */
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    public class DashBoard
    {
        public List<DashBoard_PropostasCadastradas> PropostasCadastradas { get; set; }
        public List<DashBoard_PropostasCadastradas> PropostasCadastradas2 { get; set; }
        public DashBoard_Lojas Lojas { get; set; }
    }
}
