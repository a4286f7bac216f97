/*
 * Maps each routine of the card application to a code and the pages that belong to it, through
 * RotaRotina attributes. In every attribute the first argument is an upper-case code and each
 * later argument is an app-relative page path. This lets one routine cover a search page, its
 * detail pages and shared helper pages. Values are explicit and run from 0 to 84 without gaps.
 * Blank lines group them into simulation, proposal, client, lookup, report and registration or
 * administration routines. Changing a number changes what any stored or compared integer refers
 * to.
 */
using IXTEREN.Util.Atributos;

namespace IXTEREN.Cartao.DML.RotasRotina
{
    public enum RotasRotina
    {
        /// <summary>
        /// Simulation routines 0 to 3 each map one code to a single page under the Simulacao
        /// folder.
        /// </summary>
        [RotaRotina("PRPROPCARTAO", "~/Pages/Simulacao/ICSimulacao")]
        SimulacaoProposta = 0,
        [RotaRotina("PRPROPPROGRESSAO", "~/Pages/Simulacao/ICSimulacaoProgressao")]
        SimulacaoPropostaProgressao = 1,
        [RotaRotina("PRSIMCPDV", "~/Pages/Simulacao/ICSimulacaoCompraDivida")]
        SimulacaoCompraDivida = 2,
        [RotaRotina("PRPROPCOMPRA", "~/Pages/Simulacao/ICSimulacaoCompra")]
        SimulacaoPropostaCompra = 3,

        /// <summary>
        /// Propostas and PropostasCompra list the same sixteen EsteiraProcessos, Proposta and Lib
        /// pages. They differ only in their code and their first page, ICPropostaCartao here versus
        /// ICPropostaCompra, so each shared page appears in both lists.
        /// </summary>
        [RotaRotina("PRCNPROPEST", "~/Pages/Proposta/ICPropostaCartao", "~/Pages/EsteiraProcessos/ICClienteDetalhes", "~/Pages/EsteiraProcessos/ICPropostaDetalhes", "~/Lib/ICDownloadDemoProp", "~/Pages/EsteiraProcessos/ICAnaliseRMC", "~/Pages/EsteiraProcessos/ICAnexarDocumentos", "~/Pages/EsteiraProcessos/ICAtualizaOperacaoConsig", "~/Pages/EsteiraProcessos/ICAverbacaoSIAPE", "~/Pages/EsteiraProcessos/ICDadosBancarios", "~/Pages/EsteiraProcessos/ICGEDTelreNix", "~/Pages/EsteiraProcessos/ICImpressaoDocumentos", "~/Pages/EsteiraProcessos/ICPropostaLiberacao", "~/Pages/EsteiraProcessos/ICRecalculoRMC", "~/Pages/EsteiraProcessos/ICTipoFormalizacao", "~/Pages/Proposta/ICPendenciarProposta", "~/Pages/Proposta/ICReprovarProposta", "~/Pages/Proposta/ICAprovarProposta")]
        Propostas = 4,
        /// <summary>
        /// Batch processing reuses ICClienteDetalhes and ICDownloadDemoProp from the proposal
        /// routines alongside its own ICEsteiraLote page.
        /// </summary>
        [RotaRotina("PRPROPESTLT", "~/Pages/Proposta/ICEsteiraLote", "~/Pages/EsteiraProcessos/ICClienteDetalhes", "~/Lib/ICDownloadDemoProp")]
        ProcessamentoEmLote = 5,
        [RotaRotina("PRCNPROPECM", "~/Pages/Proposta/ICPropostaCompra", "~/Pages/EsteiraProcessos/ICClienteDetalhes", "~/Pages/EsteiraProcessos/ICPropostaDetalhes", "~/Lib/ICDownloadDemoProp", "~/Pages/EsteiraProcessos/ICAnaliseRMC", "~/Pages/EsteiraProcessos/ICAnexarDocumentos", "~/Pages/EsteiraProcessos/ICAtualizaOperacaoConsig", "~/Pages/EsteiraProcessos/ICAverbacaoSIAPE", "~/Pages/EsteiraProcessos/ICDadosBancarios", "~/Pages/EsteiraProcessos/ICGEDTelreNix", "~/Pages/EsteiraProcessos/ICImpressaoDocumentos", "~/Pages/EsteiraProcessos/ICPropostaLiberacao", "~/Pages/EsteiraProcessos/ICRecalculoRMC", "~/Pages/EsteiraProcessos/ICTipoFormalizacao", "~/Pages/Proposta/ICPendenciarProposta", "~/Pages/Proposta/ICReprovarProposta", "~/Pages/Proposta/ICAprovarProposta")]
        PropostasCompra = 6,
        [RotaRotina("PRPROPBLQ", "~/Pages/Proposta/ICBloqueios")]
        ControleDeBloqueios = 7,
        [RotaRotina("PRCNDOC", "~/Pages/Proposta/ICConsultaDocumentos")]
        ConsultaDocumentos = 8,
        /// <summary>
        /// This page sits under the Proposta folder, separate from the EsteiraProcessos
        /// ICAnexarDocumentos page listed under Propostas and PropostasCompra.
        /// </summary>
        [RotaRotina("PRANEXARDOC", "~/Pages/Proposta/ICAnexarDocumentos")]
        AnexarDocumentos = 9,
        [RotaRotina("PRRETFLUXO", "~/Pages/Proposta/ICRetornoFluxo")]
        RetornoFluxo = 10,
        /// <summary>
        /// ICReprovarProposta, ICAprovarProposta and ICPendenciarProposta each appear as a
        /// standalone routine and also inside the Propostas and PropostasCompra lists, so one page
        /// path belongs to more than one routine.
        /// </summary>
        [RotaRotina("PRREPPROP", "~/Pages/Proposta/ICReprovarProposta")]
        ReprovarProposta = 11,
        [RotaRotina("PRAPRPROP", "~/Pages/Proposta/ICAprovarProposta")]
        AprovarProposta = 12,
        [RotaRotina("PRPENDPROP", "~/Pages/Proposta/ICPendenciarProposta")]
        PendenciarProposta = 13,
        /// <summary>
        /// The Santander CNAB routines split sending and capture into two codes, values 14 and 15,
        /// each with one page.
        /// </summary>
        [RotaRotina("PRRMCNABSTD", "~/Pages/Santander/ICRemessaCNABSantander")]
        RemessaCnabSantander = 14,
        [RotaRotina("PRCPCNABSTD", "~/Pages/Santander/ICCapturaCNABSantander")]
        RetornoCnabSantander = 15,
        [RotaRotina("PRBXCCBS", "~/Pages/Proposta/ICBaixarCCBsDiaria")]
        BaixarCcbDiaria = 16,
        /// <summary>
        /// This code carries a BPOCONSIG_ prefix, as does the one on CadastroIpsAcesso; the other
        /// codes have no prefix.
        /// </summary>
        [RotaRotina("BPOCONSIG_PRPRECCMSSPROP", "~/Pages/Proposta/ICRecalculoComissaoProposta")]
        RecalculoComissaoProposta = 17,
        [RotaRotina("PRGERTERMOESPECIFICO", "~/Pages/Proposta/ICGerarDocumento")]
        GerarTermoEspecifico = 18,
        [RotaRotina("PRCAPARQCPDIV", "~/Pages/Proposta/ICCapturaArquivoCompraDivida")]
        CapturaArquivoCompraDivida = 19,

        [RotaRotina("PRCNSLIMITE", "~/Pages/Cliente/ICConsultaLimite")]
        ConsultaLimite = 20,
        [RotaRotina("PRCLATUCAD", "~/Pages/Cliente/ICAtualizacaoCadastral")]
        AtualizacaoCadastral = 21,
        [RotaRotina("PRCLCNSHIST", "~/Pages/Cliente/ICConsultaHistorico")]
        ConsultaHistorico = 22,
        [RotaRotina("PRCLAPROVALT", "~/Pages/Cliente/ICAprovacaoCliente")]
        Aprovacao = 23,
        [RotaRotina("PRCLRLCAD", "~/Pages/Cliente/ICRelatorioAtualizacaoCadastral")]
        RelatorioCadastral = 24,

        /// <summary>
        /// Lookup routines 25 to 29 each map one code to a single page under the Consultas folder.
        /// </summary>
        [RotaRotina("PRCNSCPF", "~/Pages/Consultas/ICConsultaCPF")]
        ConsultaCpf = 25,
        [RotaRotina("PRCNSTEL", "~/Pages/Consultas/ICConsultaTelefone")]
        ConsultaTelefone = 26,
        [RotaRotina("PRCNSEMAIL", "~/Pages/Consultas/ICConsultaEmail")]
        ConsultaEmail = 27,
        [RotaRotina("PRCNSCOM", "~/Pages/Consultas/ICConsultaComercial")]
        ConsultaComercial = 28,
        [RotaRotina("PRCNSREA", "~/Pages/Consultas/ICConsultasRealizadas")]
        ConsultasRealizadas = 29,

        [RotaRotina("PRRLPROPCAD", "~/Pages/Relatorios/ICRLPropostasCadastradas")]
        RelatorioPropostasCadastradas = 30,
        [RotaRotina("PRRLPRODAN", "~/Pages/Relatorios/ICRLProducaoAnalitico")]
        RelatorioProducaoAnalitico = 31,
        [RotaRotina("PRRLPRODANCM", "~/Pages/Relatorios/ICRLProducaoAnaliticoCompra")]
        RelatorioProducaoAnaliticoCompra = 32,
        [RotaRotina("PRRLPRODAT", "~/Pages/Relatorios/ICRLProducaoAtividade")]
        RelatorioProducaoAtividade = 33,
        [RotaRotina("PRRLPRODST", "~/Pages/Relatorios/ICRLProducao")]
        RelatorioProducao = 34,
        [RotaRotina("PRRLORGCAD", "~/Pages/Relatorios/ICRLOrigensCadastradas")]
        RelatorioOrigensCadastradas = 35,
        [RotaRotina("PRRLTABFIN", "~/Pages/Relatorios/ICRLTabFin")]
        RelatorioTabelasFinanciamento = 36,
        [RotaRotina("PRRLFTPRICE", "~/Pages/Relatorios/ICRLPrice")]
        RelatorioFatoresPrice = 37,
        /// <summary>
        /// PRRLCMSS and PRRLCMSS2 are separate codes pointing at different pages, ICRLComissoes and
        /// ICRLCmss, with values 38 and 39.
        /// </summary>
        [RotaRotina("PRRLCMSS", "~/Pages/Relatorios/ICRLComissoes")]
        RelatorioComissoes = 38,
        [RotaRotina("PRRLCMSS2", "~/Pages/Relatorios/ICRLCmss")]
        RelatorioCmss = 39,
        [RotaRotina("PRRLCMSSCOMP", "~/Pages/Relatorios/ICRLComissoesCompra")]
        RelatorioComissoesCompra = 40,
        [RotaRotina("PRRLCMPDIV", "~/Pages/Relatorios/ICRLCompraDivida")]
        RelatorioCompraDeDivida = 41,

        /// <summary>
        /// Registration and administration routines from 42 onward often pair a search page with
        /// detail or registration pages under one code.
        /// </summary>
        [RotaRotina("PRCADMATRIZ", "~/Pages/Matriz/ICMatrizConsulta", "~/Pages/Matriz/ICMatrizDetalhes")]
        ConsultaMatriz = 42,
        /// <summary>
        /// ICEmpregadorPromotora is also listed under EmpregadorConsulta, so that page belongs to
        /// two routines. The last path here is spelled with a lowercase pages segment, unlike the
        /// others.
        /// </summary>
        [RotaRotina("PRCADPROM", "~/Pages/Promotora/ICPromotoraConsulta", "~/Pages/Promotora/ICPromotoraDetalhes", "~/Pages/Empregador/ICEmpregadorPromotora", "~/pages/Promotora/ICPromotorasTabFin")]
        ConsultaPromotora = 43,
        [RotaRotina("PRCADGER", "~/Pages/Gerente/ICGerenteConsulta", "~/Pages/Gerente/ICGerenteDetalhes")]
        ConsultaGerente = 44,
        [RotaRotina("PRCADOPE", "~/Pages/Operador/ICOperadorConsulta", "~/Pages/Operador/ICOperadorDetalhes")]
        ConsultaOperador = 45,
        [RotaRotina("PRCADPV", "~/Pages/Loja/ICLojaConsulta", "~/Pages/Loja/ICLojaDetalhes")]
        ConsultaLoja = 46,
        [RotaRotina("PRCADESTEIRA", "~/Pages/EsteiraCadastro/ICEsteiraConsulta", "~/Pages/EsteiraCadastro/ICEsteiraDetalhes")]
        EsteiraConsulta = 47,
        [RotaRotina("PRCADFORMALIZ", "~/Pages/Formalizacao/ICFormalizacaoConsulta", "~/Pages/Formalizacao/ICFormalizacaoCadastro")]
        FormalizacaoConsulta = 48,
        [RotaRotina("PRCADCMPOBRIG", "~/Pages/CamposObrigatorios/ICCamposObrigatorios", "~/Pages/CamposObrigatorios/ICCamposObrigatoriosCadastro", "~/Pages/CamposObrigatorios/ICCamposObrigatoriosDetalhes")]
        CadastroCamposOrigatorios = 49,
        [RotaRotina("PRCADDOCOBRIG", "~/Pages/DocumentosObrigatorios/ICDocumentosObrigatoriosConsulta", "~/Pages/DocumentosObrigatorios/ICDocumentosObrigatoriosCadastro")]
        CadastroDocumentosOrigatorios = 50,
        [RotaRotina("PRCADPROD", "~/Pages/Produtos/ICProdutosConsulta", "~/Pages/Produtos/ICProdutosCadastro", "~/Pages/Produtos/ICProdutosDetalhes")]
        ProdutosConsulta = 51,
        [RotaRotina("PRCADEMPR", "~/Pages/Empregador/ICEmpregadorConsulta", "~/Pages/Empregador/ICEmpregadorCadastro", "~/Pages/Empregador/ICEmpregadorDetalhes", "~/Pages/Empregador/ICEmpregadorOrgaos", "~/Pages/Empregador/ICEmpregadorPromotora")]
        EmpregadorConsulta = 52,
        /// <summary>
        /// Two attributes sit on this member, so PRCADGERCOMERC with the gerente comercial pages
        /// and PRCADTABCIP with the CIP parameter pages both attach to value 53. No other member
        /// carries the gerente comercial code, and the third CIP path uses a lowercase pages
        /// segment.
        /// </summary>
        [RotaRotina("PRCADGERCOMERC", "~/Pages/Empregador/ICGerenteComercialConsulta", "~/Pages/Empregador/ICGerenteComercialDetalhes")]
        [RotaRotina("PRCADTABCIP", "~/Pages/Parametros/ICParametrosCIP", "~/Pages/Parametros/ICParametrosCIPDetalhes", "~/pages/Parametros/ICParametrosCIPPadraoDetalhes")]
        TabelaCIPConsulta = 53,
        /// <summary>
        /// The last path is under the Empregador folder, so the employer and union page is reached
        /// through this routine as well.
        /// </summary>
        [RotaRotina("PRCADSINDCT", "~/Pages/Sindicato/ICSindicatoConsulta", "~/Pages/Sindicato/ICSindicatoCadastro", "~/Pages/Sindicato/ICSindicatoDetalhes", "~/Pages/Empregador/ICEmpregadorSindicato")]
        SindicatoConsulta = 54,
        [RotaRotina("PRCADTABFIN2", "~/Pages/TabelaFinanciamento/ICTabelaFinanciamento", "~/Pages/TabelaFinanciamento/ICTabFinCadastro", "~/Pages/TabelaFinanciamento/ICTabFinPromotoras", "~/Pages/TabelaFinanciamento/ICTabFinEmpregadores")]
        TabelaFinanciamentoConsulta = 55,
        [RotaRotina("PRCADMOTEST", "~/Pages/Motivos/ICMotivosRecusa")]
        MotivoRecusaConsulta = 56,
        [RotaRotina("PRCADBANCOS", "~/Pages/Bancos/ICBancosConsulta", "~/Pages/Bancos/ICCadastroBancos")]
        BancosConsulta = 57,
        [RotaRotina("PRCADFER", "~/Pages/Feriados/ICFeriadosConsulta", "~/Pages/Feriados/ICFeriados")]
        FeriadosConsulta = 58,
        [RotaRotina("PRCADDOMINIOS", "~/Pages/Email/ICDominios")]
        DominiosEmailConsulta = 59,
        [RotaRotina("PRLSTREST", "~/Pages/ListaRestritiva/ICLstRestritivaConsulta", "~/Pages/ListaRestritiva/ICLstRestritivaCadastro")]
        ListaRestritivaConsulta = 60,
        [RotaRotina("PRLSTRESTLT", "~/Pages/ListaRestritiva/ICLstRestritivaLote")]
        ListaRestritivaLote = 61,
        [RotaRotina("PRTPLDOCS", "~/Pages/TemplatesDocumentos/ICTemplatesDocumentosConsulta", "~/Pages/TemplatesDocumentos/ICTemplatesDocumentosCadastro", "~/Pages/TemplatesDocumentos/ICTemplatesDocumentosDetalhes")]
        TemplatesDocumentos = 62,
        /// <summary>
        /// Comunicados spans four routines, values 63 to 66, each with its own code and pages in
        /// the Comunicados folder.
        /// </summary>
        [RotaRotina("PRCOMUNICVIG", "~/Pages/Comunicados/ICComunicados", "~/Pages/Comunicados/ICComunicadosVisualizacao")]
        ConsultaComunicados = 63,
        [RotaRotina("PRCADTPCOMUNIC", "~/Pages/Comunicados/ICTiposComunicados")]
        ConsultaTipoComunicados = 64,
        [RotaRotina("PRCADCOMUNIC", "~/Pages/Comunicados/ICComunicadosConsulta", "~/Pages/Comunicados/ICComunicadosCadastro", "~/Pages/Comunicados/ICComunicadosDetalhes")]
        CadastroComunicados = 65,
        [RotaRotina("PRRLLOGCOMUNIC", "~/Pages/Comunicados/ICComunicadosLog")]
        ConsultaLogsComunicados = 66,
        /// <summary>
        /// The four NaoPerturbe routines, 67 to 70, split registration, lookup, base extraction and
        /// report into separate codes, each with one page.
        /// </summary>
        [RotaRotina("PRNPERTCAD", "~/Pages/NaoPerturbe/ICNaoPerturbeCadastro")]
        CadastroNaoPerturbe = 67,
        [RotaRotina("PRNPERTCNS", "~/Pages/NaoPerturbe/ICNaoPerturbeConsulta")]
        ConsultaNaoPerturbe = 68,
        [RotaRotina("PRNPERTBASE", "~/Pages/NaoPerturbe/ICNaoPerturbeExtrairBase")]
        ExtrairNaoPerturbe = 69,
        [RotaRotina("PRNPERTRL", "~/Pages/NaoPerturbe/ICRelatorioConsulta")]
        RelatorioConsultaNaoPerturbe = 70,
        /// <summary>
        /// Parameter routines 71 to 76 each map one code to a single page in the Parametros folder.
        /// </summary>
        [RotaRotina("PRPARAM", "~/Pages/Parametros/ICParametros")]
        Parametros = 71,
        [RotaRotina("PRPARAMLG", "~/Pages/Parametros/ICParametrosLog")]
        ParametrosLog = 72,
        [RotaRotina("PRDOWNLG", "~/Pages/Parametros/ICDownloadLog")]
        DownloadLog = 73,
        [RotaRotina("PRPARAMEST", "~/Pages/Parametros/ICParametrosEsteira")]
        ParametrosEsteira = 74,
        [RotaRotina("PRPARAMACAOEST", "~/Pages/Parametros/ICParametrosAcaoEsteira")]
        ParametrosAcaoEsteira = 75,
        [RotaRotina("PRPARAMSTD", "~/Pages/Parametros/ICParametrosSantander")]
        ParametrosSantander = 76,
        [RotaRotina("PRLOGAPI", "~/Pages/LogApi/ICLogAPIConsulta")]
        LogApiConsulta = 77,
        [RotaRotina("PRLOGWEBHOOK", "~/Pages/LogApi/ICLogWebHookConsulta")]
        LogWebHookConsulta = 78,
        [RotaRotina("PRSERVICOS", "~/Pages/Servicos/ICServicosConsulta")]
        ServicosConsulta = 79,
        [RotaRotina("PRCADGRPUSU", "~/Pages/Usuario/ICGrupoConsulta", "~/Pages/Usuario/ICGrupoDetalhes")]
        GrupoConsulta = 80,
        /// <summary>
        /// ICUsuarioDetalhes is listed twice, so three path entries cover two distinct pages.
        /// </summary>
        [RotaRotina("PRCADUSU", "~/Pages/Usuario/ICUsuarioConsulta", "~/Pages/Usuario/ICUsuarioDetalhes", "~/Pages/Usuario/ICUsuarioDetalhes")]
        UsuarioConsulta = 81,
        [RotaRotina("BPOCONSIG_PRCADIPSACESSO", "~/Pages/Parametros/ICCadastroIPsAcesso")]
        CadastroIpsAcesso = 82,
        [RotaRotina("PRCADALCEST", "~/Pages/AlcadasEsteira/ICAlcadasConsulta", "~/Pages/AlcadasEsteira/ICAlcadasDetalhes")]
        AlcadasConsulta = 83,
        /// <summary>
        /// Logout is the only routine whose page sits under ~/Login instead of ~/Pages.
        /// </summary>
        [RotaRotina("PRSAIR", "~/Login/ICLogout")]
        Logout = 84,
    }
}
