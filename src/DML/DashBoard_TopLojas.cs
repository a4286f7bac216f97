/*
 * Holds one store's dashboard entry: its code and name, the number of proposals and their total
 * value.
 */
using System;

namespace IXTEREN.Cartao.DML
{
    public class DashBoard_TopLojas
    {
        public Int32 CodigoLoja { get; set; }
        public string NomeLoja { get; set; }
        public Int32 QuantidadePropostas { get; set; }
        public Double ValorPropostas { get; set; }
    }
}
