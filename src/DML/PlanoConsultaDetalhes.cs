/*
 * Describes one plan detail: the queried source and method, monthly and additional quotas, unit
 * price, and consumed amounts. PlanosConsultaDetalhes gathers these rows.
 */
using IXTEREN.Back.DML;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    public class PlanoConsultaDetalhes
    {
        public int CodigoPlano { get; set; }
        public int Sequencial { get; set; }
        public TiposBack.TipoConsultaFonte EmpresaConsulta { get; set; }
        public TiposBack.MetodoConsultaFonte Metodo { get; set; }
        /// <summary>
        /// Recomputed from Metodo through TiposBack on every read. It has no setter and is never
        /// stored separately.
        /// </summary>
        public string DescricaoMetodo { get { return TiposBack.ConverterDescricaoMetodoConsultaFonte(Metodo); } }
        public int QuantidadeMes { get; set; }
        public int QuantidadeAdic { get; set; }
        public double ValorUnitario { get; set; }
        public int QuantidadeConsumidaMes { get; set; }
        public int QuantidadeConsumidaAdic { get; set; }
    }

    public class PlanosConsultaDetalhes : List<PlanoConsultaDetalhes>
    {
        public PlanosConsultaDetalhes() { }
        public PlanosConsultaDetalhes(List<PlanoConsultaDetalhes> pList) : base(pList) { }
    }
}
