using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe GestoraMargem

    [Serializable]
    public class GestoraMargem
    {
        public string CPF { get; set; }
        public int CodEmpr { get; set; }
        public int CodigoPromotora { get; set; }
        public int CodigoRetornoAPI { get; set; }
        public DateTime DataConsulta { get; set; }
        public bool ErroAdequacaoProduto { get; set; }
        public TiposCartao.ProcessadoraMargem Gestora { get; set; }
        public string IP { get; set; }
        public int Id { get; set; }
        public string LoginUsuario { get; set; }
        public double Margem { get; set; }
        public string PayloadConsultaMargem { get; set; }
        public string ServMatri { get; set; }
        public TiposCartao.TipoStatusMargem StatusMargem { get; set; }
        public bool StatusRequest { get; set; }
        public string TipoMargem { get; set; }
        public TiposCartao.TipoServicoGestora TipoServico { get; set; }
    }

    #endregion
}
