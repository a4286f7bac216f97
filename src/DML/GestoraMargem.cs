/*
 * Serializable record of one margin query to a processor. It holds who asked and from which IP,
 * the CPF, the employer and promoter codes, the service type, the margin, the API result and the
 * query payload.
 */
using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe GestoraMargem

    [Serializable]
    public class GestoraMargem
    {
        public int Id { get; set; }
        public string LoginUsuario { get; set; }
        public string IP { get; set; }
        public string CPF { get; set; }
        public string ServMatri { get; set; }
        public TiposCartao.ProcessadoraMargem Gestora { get; set; }
        public TiposCartao.TipoServicoGestora TipoServico { get; set; }
        /// <summary>
        /// The margin amount is a double, while TipoMargem beside it is free text.
        /// </summary>
        public double Margem { get; set; }
        public string TipoMargem { get; set; }
        public int CodEmpr { get; set; }
        public int CodigoPromotora { get; set; }
        /// <summary>
        /// The API's result code and StatusRequest are separate fields; nothing here ties one to
        /// the other.
        /// </summary>
        public int CodigoRetornoAPI { get; set; }
        public bool StatusRequest { get; set; }
        public DateTime DataConsulta { get; set; }
        public bool ErroAdequacaoProduto { get; set; }
        public string PayloadConsultaMargem { get; set; }
        public TiposCartao.TipoStatusMargem StatusMargem { get; set; }
    }

    #endregion
}
