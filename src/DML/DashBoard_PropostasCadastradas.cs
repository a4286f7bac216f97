/*
 * Holds one dashboard row: a proposal situation with its count, total value and percentage.
 */
using System;

namespace IXTEREN.Cartao.DML
{
    public class DashBoard_PropostasCadastradas
    {
        public String SituacaoProposta { get; set; }
        public Int32 Quantidade { get; set; }
        public Double Valor { get; set; }
        public Double Percentual { get; set; }
    }
}
