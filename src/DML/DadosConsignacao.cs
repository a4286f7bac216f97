/*
 * Holds one set of payroll-deduction settings tied to an employer and a product type. Every string
 * field starts as an empty string instead of null, while the integer codes and the product type
 * start at their type defaults.
 */
using System;
using static IXTEREN.Cartao.DML.TiposCartao;

namespace IXTEREN.Cartao.DML
{
    [Serializable]
    public class DadosConsignacao
    {
        public int CodEmpregador { get; set; }
        public int IDTipoProduto { get; set; }
        public TipoProduto TipoProduto { get; set; }
        public int CodMargem { get; set; }
        /// <summary>
        /// Because of these empty-string defaults, readers can compare or concatenate the codes
        /// without null checks, unless a caller assigns null explicitly.
        /// </summary>
        public string CodVerba { get; set; } = string.Empty;
        public string CodServico { get; set; } = string.Empty;
        public string CodConvenio { get; set; } = string.Empty;
        public string CodCliente { get; set; } = string.Empty;
        public string UsuarioConvenio{ get; set; } = string.Empty;
        public string SenhaConvenio { get; set; } = string.Empty;
        public string CodExtra { get; set; } = string.Empty;
        public string ParamExtra { get; set; } = string.Empty;
        public string ValorExtra { get; set; } = string.Empty;
    }
}
