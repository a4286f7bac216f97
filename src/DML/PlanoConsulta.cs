/*
 * Holds a consultation plan, identified by plan code plus sequence number, with its detail rows
 * and promoters. PlanosConsulta collects plans and can be built from an existing list.
 */
using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    public class PlanoConsulta
    {
        public int CodigoPlano { get; set; }
        public int Sequencial { get; set; }
        public string NomePlano { get; set; }
        public string TipoPlano { get; set; } //Mês a mês/Sequêncial/Ambos
        public string ValidadePlano { get; set; } //Ilimitado ou X em meses
        public DateTime DataCadastro { get; set; }

        /// <summary>
        /// Starts as an empty list, so details can be added without a null check. The setter can
        /// still replace it, including with null.
        /// </summary>
        private PlanosConsultaDetalhes _detalhesPlano = new PlanosConsultaDetalhes();
        public PlanosConsultaDetalhes DetalhesPlano { get { return _detalhesPlano; } set { _detalhesPlano = value; } }

        private Promotoras _promotoras = new Promotoras();
        public Promotoras Promotoras { get { return _promotoras; } set { _promotoras = value; } }
    }

    public class PlanosConsulta : List<PlanoConsulta>
    {
        public PlanosConsulta() { }
        public PlanosConsulta(List<PlanoConsulta> pList) : base(pList) { }
    }
}
