/*
 * Lists benefit codes that are not eligible. Each member's value is the code itself, so casting a
 * received integer to this enum identifies it by name.
 */
namespace IXTEREN.Cartao.DML
{
    /// <summary>
    ///     Expoe enum para Códigos dos benefícios não elegíveis (ValviVex).
    /// </summary>
    public enum ValviVexEnumBeneficiosNaoElegiveis
    {
        /// <summary>
        /// Values are sparse, from 9 to 99 with gaps, so an integer such as 11 casts to an unnamed
        /// value, and Enum.IsDefined returns false for it.
        /// </summary>
        ComplementacaoPorAcidenteDeTrabalho = 9,
        AuxilioDoencaPorAcidenteDeTrabalho = 10,
        AuxilioDoenca = 13,
        AuxilioReclusao = 15,
        AuxilioDaUniao = 16,
        AcordoInternacional = 17,
        AuxilioReclusaoExtintoPlanoBasico = 53,
        /// <summary>
        /// This member is listed after 53 although its value is 50; source order has no effect on
        /// the values.
        /// </summary>
        AuxilioDoencaExtintoPlanoBasico = 50,
        AuxilioNatalidade = 61,
        AuxilioFuneral = 62,
        AuxilioFuneralDeTrabalhadorRural = 63,
        AuxilioFuneralEmpregadorRural = 64,
        /// <summary>
        /// Names ending in 1 or 2 mark distinct codes that share a description, such as 65 and 66
        /// here and 76 and 77 below.
        /// </summary>
        PeculioEspecialServidorAutarquico1 = 65,
        PeculioEspecialServidorAutarquico2 = 66,
        PeculioObrigatorioExIPASE = 67,
        PeculioEspecialAposentadosEFiliadosPSMais60Anos = 68,
        PeculioDeEstudante = 69,
        RestituicaoContribuicoesSeguradoSemCarencia = 70,
        SalarioFamiliaPrevidenciario = 71,
        SalarioFamiliaAEstatutario = 73,
        ComplementoPensaoContaUniao = 74,
        ComplementoAposentadoriaContaUniao = 75,
        SalarioFamiliaEstatutario1 = 76,
        SalarioFamiliaEstatutario2 = 77,
        VantagensServidorAposentado = 79,
        SalarioMaternidade = 80,
        PensaoMensalVitaliciaSeringueirosLei7986_89 = 85,
        PensaoMensalVitaliciaDependentesSeringueirosLei7986_89 = 86,
        SimplesAssistenciaMedicaParaAcidenteDeTrabalho = 90,
        AuxilioDoencaPorAcidenteDeTrabalho2 = 91,
        AuxilioAcidenteAcidenteDoTrabalho = 94,
        AuxilioSuplementarAcidenteDoTrabalho = 95,
        PeculioPorMorteAcidenteDoTrabalho = 97,
        AuxAssistTrabalhadorPortuarioAvulso = 98,
        AfastamentoAte15DiasPorAcidenteDeTrabalho = 99
    }
}
