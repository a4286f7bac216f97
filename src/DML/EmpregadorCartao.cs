using static IXTEREN.Cartao.DML.TiposCartao;

namespace IXTEREN.Cartao.DML
{
    /// <summary>
    /// Classe informações do Empregador focado ao produto cartão
    /// </summary>
    public class EmpregadorCartao
    {
        /// <summary>
        /// Código do empregador
        /// </summary>
        public  int CodigoEmpregador { get; set; }
        /// <summary>
        /// Valor da tarifa do cartão
        /// </summary>
        public double ValorTarifaCartao { get; set; }
        /// <summary>
        /// Valor da RMC
        /// </summary>
        public double ValorRMC { get; set; }
        /// <summary>
        /// Dia de Corte da fatura
        /// </summary>
        public int DiaCorteFatura { get; set; }
        /// <summary>
        /// Dia de emissão da previa
        /// </summary>
        public int DiaCortePrevia { get; set; }
        /// <summary>
        /// Funcionario possui anuidade
        /// </summary>
        public bool PossuiAnuidade { get; set; }
        /// <summary>
        /// Valor anual do seguro
        /// </summary>
        public double ValorAnuidade { get; set; }
        /// <summary>
        /// Tipo de valor usado para RMC
        /// </summary>
        public TipoValor TipoValorRMC { get; set; }
    }
}
