/*
 * Holds store counts for a dashboard: total, active and prospecting stores, plus counts for 30, 60
 * and 90 days, all stored as doubles.
 */
using System;

namespace IXTEREN.Cartao.DML
{
    public class DashBoard_Lojas
    {
        public Double QuantidadeTotal { get; set; }
        public Double QuantidadeAtivas { get; set; }
        public Double QuantidadeProspeccao { get; set; }
        public Double Quantidade30Dias { get; set; }
        public Double Quantidade60Dias { get; set; }
        public Double Quantidade90Dias { get; set; }
    }
}
