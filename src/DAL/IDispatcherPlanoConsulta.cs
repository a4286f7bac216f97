/*
 * Declares data access for consultation plans. It covers creating and updating plans and adding or
 * removing their numbered detail lines per source type and method. It also links plans to
 * promoters, reads balances, and validates the plan for a promoter and store for a given source
 * and method. Source types and methods come from the Back module's types.
 */
using static IXTEREN.Back.DML.TiposBack;
using IXTEREN.Cartao.DML;

namespace IXTEREN.Cartao.DAL
{
    internal interface IDispatcherPlanoConsulta
    {
        /// <summary>
        /// Unlike the other updates, this one takes a pControleVersao value alongside the name and
        /// type, and returns an int.
        /// </summary>
        int AlterarPlanoConsulta(int pCodigoPlano, string pNomePlano, string pTipoPlano, int pControleVersao);

        void AlterarPlanoNaPromotora(int pCodigoPromotora, int pCodigoPlano);

        PlanosConsultaDetalhes ConsultarDetalhesPlano(int pCodigoPlano, int pSequencial);

        PlanosConsulta ConsultarListaDePlanos(int pCodigoPlano, int pSequencial);

        Promotoras ConsultarPromotorasPlano(int pCodigoPlano);

        PlanosConsultaDetalhes ConsultarSaldoPlano(int pCodigoPromotora);

        void ExcluirDetalhePlanoConsulta(int pCodigoPlano, int pNrSeq);

        void ExcluirPlanoNaPromotora(int pCodigoPromotora, int pCodigoPlano);

        /// <summary>
        /// A detail line is keyed by pCodigoPlano and pNrSeq, the same pair that
        /// ExcluirDetalhePlanoConsulta takes to remove it.
        /// </summary>
        void IncluirDetalhePlanoConsulta(int pCodigoPlano, int pNrSeq, 
            TipoConsultaFonte pTipoFonte, MetodoConsultaFonte pMetodo, int pQtd, 
            int pQtdAdic, double pValorUnitario);

        int IncluirPlanoConsulta(string pNomePlano, string pTipoPlano);

        PlanoConsulta ValidarPlano(int pCodigoPromotora, int pCodigoLoja,
            TipoConsultaFonte pTipoFonte, MetodoConsultaFonte pMetodo);

    }
}
