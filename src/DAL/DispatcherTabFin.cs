namespace IXTEREN.Cartao.DAL
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using IXTEREN.Cartao.DML;
    using IXTEREN.Padrao.Interfaces;
    using IXTEREN.Util.DAL;

    /// <summary>
    /// Dispatcher para acesso a dados de Tabelas Financeiras
    /// </summary>
    internal class DispatcherTabFin : DispatcherBaseJD, IDispatcherTabFin, IExtrairDadosCSV
    {
        #region Procedures

        private const string PROC_TABFIN_LISTA_PAGINADA = "IXTEREN_SP_TABFIN_LISTA_PAG_V8";

        private const string PROC_TABFIN_LISTA_TABSFIN = "IXTEREN_SP_TABFIN_LISTA_SEMFILTRO_V3";

        private const string PROC_TABFIN_CONSULTAR_CODIGO = "IXTEREN_SP_TABFIN_CONSULTAR_CODIGO_V3";

        private const string PROC_TABFIN_CONSULTAR_ID = "IXTEREN_SP_TABFIN_CONSULTAR_ID_V6";

        private const string PROC_TABFIN_CONSULTA_DESCRICAO = "IXTEREN_SP_TABELAFINANC_CONSULTA_DESCRICAO";

        private const string PROC_TABFIN_INCLUIR = "IXTEREN_SP_TABFIN_INCLUIR_V4";

        private const string PROC_TABFIN_ALTERAR_STATUS = "IXTEREN_SP_TABFIN_ALTERAR_STATUS_V6";

        private const string PROC_TABFIN_TAXAS_EXCLUIR = "IXTEREN_SP_TABFIN_TAXAS_EXCLUIR";

        private const string PROC_TABFIN_TAXAS_INCLUIR = "IXTEREN_SP_TABFIN_TAXAS_INCLUIR_V4";

        private const string PROC_TABFIN_PRODUTOS_EXCLUIR = "IXTEREN_SP_TABFIN_PRODUTOS_EXCLUIR";

        private const string PROC_TABFIN_PRODUTOS_INCLUIR = "IXTEREN_SP_TABFIN_PRODUTOS_INCLUIR_V3";

        private const string PROC_TABFIN_PROMOTORAS_CONSULTAR = "IXTEREN_SP_TABFIN_PROMOTORAS_CONSULTAR_V5";

        private const string PROC_TABFIN_PROMOTORAS_INCLUIR = "IXTEREN_SP_TABFIN_PROMOTORAS_INCLUIR";

        private const string PROC_TABFIN_PROMOTORAS_EXCLUIR_PROMOTORAS = "IXTEREN_SP_TABFIN_PROMOTORAS_EXCLUIR_PROMOTORAS_V2";

        private const string PROC_TABFIN_PROMOTORAS_EXCLUIR_TABELAS = "IXTEREN_SP_TABFIN_PROMOTORAS_EXCLUIR_TABELAS_V2";

        private const string PROC_TABFIN_EMPREGADORES_CONSULTAR = "IXTEREN_SP_TABFIN_EMPREGADORES_CONSULTAR";

        private const string PROC_TABFIN_EMPREGADORES_INCLUIR = "IXTEREN_SP_TABFIN_EMPREGADORES_INCLUIR";

        private const string PROC_TABFIN_EMPREGADORES_EXCLUIR_EMPREGADORES = "IXTEREN_SP_TABFIN_EMPREGADORES_EXCLUIR_EMPREGADORES_V2";

        private const string PROC_TABFIN_EMPREGADORES_EXCLUIR_TABELAS = "IXTEREN_SP_TABFIN_EMPREGADORES_EXCLUIR_TABELAS_V2";

        private const string PROC_TABFIN_SINCRONIZAR = "IXTEREN_SP_TABFIN_SINCRONIZAR_V3";

        private const string PROC_TABFIN_CONSULTA = "IXTEREN_SP_TABFIN_CONSULTA_V2";

        private const string PROC_TABFIN_SIMULACAO_CONSULTA = "IXTEREN_SP_TABFIN_SIMULACAO_CONSULTA_V6";

        private const string PROC_TABFIN_SIMULACAO_CONSULTA_DISPONIVEIS = "IXTEREN_SP_TABFIN_SIMULACAO_CONSULTA_DISPONIVEIS_V2";

        private const string PROC_TABFIN_SIMULACAO_CONSIGNADO = "IXTEREN_SP_TABFIN_SIMULACAO_CONSIGNADO_V2";

        private const string PROC_TABFIN_DATASET_CSV = "IXTEREN_SP_TABFIN_DATASET_CSV_V4";

        #endregion

        #region Métodos Privados

        /// <summary>
        /// Método que preenche um objeto de tabela financiamento com os dados da SP
        /// </summary>
        /// <param name="dr">Dados da SP</param>
        /// <returns>Objeto de TabFin</returns>
        private TabFin PreencherDataSetTabFin(DataRow dr)
        {
            // Convert.ToDateTime and Convert.ToInt32 throw on DBNull. The ID, the dates and the
            // registration date must never be null in any procedure that feeds this mapper.
            // Convert.ToString turns DBNull into an empty string.
            return new TabFin
            {
                IDTabela = Convert.ToInt32(dr["TFIDTAB"]),
                CodigoTabela = Convert.ToString(dr["TFCODTAB"]),
                NomeTabela = Convert.ToString(dr["TFNOMETAB"]),
                StatusCadastro = TiposCartao.ConverterTipoSituacao(Convert.ToString(dr["TFATIVO"])),
                DataDeCadastro = Convert.ToDateTime(dr["TFDTCAD"]),
                UsuarioCadastro = Convert.ToString(dr["TFUSUCAD"]),
                DataVigenciaInicial = Convert.ToDateTime(dr["TFDTVIGINI"]),
                DataVigenciaFinal = Convert.ToDateTime(dr["TFDTVIGFIM"]),
                NumeroCessao = Convert.ToString(dr["TFNRCESS"]),
                Observacao = Convert.ToString(dr["TFOBSERVACAO"]),
            };
        }

        /// <summary>
        /// Método que preenche um objeto de tabela financiamento Taxas com os dados da SP
        /// </summary>
        /// <param name="dr">Dados da SP</param>
        /// <returns>Objeto de TabFinTaxas</returns>
        private TabFinTaxas PreencherDataSetTabFinTaxas(DataRow dr)
        {
            return new TabFinTaxas
            {
                PrazoINI = Convert.ToInt32(dr["TTPRZINI"]),
                PrazoFIM = Convert.ToInt32(dr["TTPRZFIM"]),
                Taxa = Convert.ToDouble(dr["TTTAXA"]),
                VlrMinSaque = Convert.ToDouble(dr["TTVLRMINSAQ"]),
                TaxaCessao = Convert.ToDouble(dr["TTTXCESS"]),
                TaxaCessao2 = Convert.ToDouble(dr["TTTXCESS2"]),
                PorcentagemComissao = Convert.ToDouble(dr["TTPERCCMSS"])
            };
        }

        /// <summary>
        /// Método que preenche um objeto de tabela financiamento Produto com os dados da SP
        /// </summary>
        /// <param name="dr">Dados da SP</param>
        /// <returns>Objeto de TabFinProduto</returns>
        private TabFinProduto PreencherDataSetTabFinProduto(DataRow dr)
        {
            // The Field* helpers are used for product columns, while TPTPPROP and TPTPFORMALIZ go
            // through Convert directly and must not be null.
            var tabFinProd = new TabFinProduto
            {
                TipoProposta = TiposCartao.ConverterTipoProposta(Convert.ToInt32(dr["TPTPPROP"])),
                CodigoProduto = dr.FieldToInt("TPCODPROD"),
                NomeProduto = dr.FieldToString("PRNOMEPROD"),
                TipoFormalizacao = TiposCartao.ConverterTipoFormalizacao(Convert.ToString(dr["TPTPFORMALIZ"])),
                PorcentagemMinimaValorLiberado = dr.FieldToDouble("TPPERCMINLIB"),
                ValorMinimoLiberado = dr.FieldToDouble("TPVLRMINLIB"),
                QuantidadeParcelasPagas = dr.FieldToInt("TPQTDPARCPG")
            };

            // The stored code "M" or "P" becomes a display label. Any other value, including null
            // or empty, shows "Não Definido". IncluirTabelaFinanciamentoProduto maps these same
            // labels back.
            if (Convert.ToString(dr["TPPAGBOLETO"]) == "M")
            {
                tabFinProd.PagamentoBoleto = "Matriz";
            }
            else if (Convert.ToString(dr["TPPAGBOLETO"]) == "P")
            {
                tabFinProd.PagamentoBoleto = "Promotora";
            }
            else
            {
                tabFinProd.PagamentoBoleto = "Não Definido";
            }

            // PRTPPROD appears only in some procedures' result sets. Checking for it lets one
            // mapper serve queries with and without the product type.
            if (dr.ExisteCampo("PRTPPROD"))
            {
                tabFinProd.TipoProduto = TiposCartao.ConverterTipoProduto(dr.FieldToInt("PRTPPROD"));
            }

            return tabFinProd;
        }

        /// <summary>
        /// Método que preenche um objeto de tabela financiamento Promotora com os dados da SP
        /// </summary>
        /// <param name="dr">Dados da SP</param>
        /// <returns>Objeto de TabFinPromotora</returns>
        private TabFinPromotoras PreencherDataSetTabFinPromotora(DataRow dr)
        {
            return new TabFinPromotoras
            {
                IDTabela = Convert.ToInt32(dr["TPRIDTAB"]),
                CodigoPromotora = Convert.ToInt32(dr["TPRCODPROM"]),
            };
        }


        /// <summary>
        /// Método que preenche um objeto de tabela financiamento Empregador com os dados da SP
        /// </summary>
        /// <param name="dr">Dados da SP</param>
        /// <returns>Objeto de TabFinEmpregadores</returns>
        private TabFinEmpregadores PreencherDataSetTabFinEmpregador(DataRow dr)
        {
            return new TabFinEmpregadores
            {
                IDTabela = Convert.ToInt32(dr["TEIDTAB"]),
                CodigoEmpregador = Convert.ToInt32(dr["TECODEMPR"]),
            };
        }

        #endregion

        #region IDispatcherTabFin

        /// <summary>
        /// Método que faz a consulta de Tabelas Financeiras por ID com os dados na base
        /// </summary>
        /// <param name="pIDTabela">ID da Tabela</param>
        /// <returns>Objeto de Tabela Financeira</returns>
        public TabFin ConsultarTabelaFinanciamento_ID(int pIDTabela)
        {
            #region [ Parâmetros da SP ]
            //    @TFIDTAB        INT
            #endregion

            object[] _parametros ={
                pIDTabela
            };

            DataSet dsRetorno = AcessoTabelasIXTEREN.ObterRegistros(PROC_TABFIN_CONSULTAR_ID, ref _parametros);
            TabFin tabFin = null;

            // The procedure returns five result sets in a fixed order: table, rates by term,
            // products, promoters, employers. All five are indexed directly, so each must exist
            // even when it has no rows.
            if (dsRetorno.Tables[0].Rows.Count > 0)
            {
                tabFin = PreencherDataSetTabFin(dsRetorno.Tables[0].Rows[0]);

                // A child list is created only when its set has rows. With no rows, TaxasPrazos,
                // Produtos, Promotoras or Empregadores keep whatever value TabFin gives them by
                // default, so callers must not assume an empty list.
                if (dsRetorno.Tables[1].Rows.Count > 0)
                {
                    tabFin.TaxasPrazos = new List<TabFinTaxas>();

                    foreach (DataRow dr in dsRetorno.Tables[1].Rows)
                    {
                        tabFin.TaxasPrazos.Add(PreencherDataSetTabFinTaxas(dr));
                    }
                }

                if (dsRetorno.Tables[2].Rows.Count > 0)
                {
                    tabFin.Produtos = new List<TabFinProduto>();

                    foreach (DataRow dr in dsRetorno.Tables[2].Rows)
                    {
                        tabFin.Produtos.Add(PreencherDataSetTabFinProduto(dr));
                    }
                }

                if (dsRetorno.Tables[3].Rows.Count > 0)
                {
                    tabFin.Promotoras = new List<TabFinPromotoras>();

                    foreach (DataRow dr in dsRetorno.Tables[3].Rows)
                    {
                        tabFin.Promotoras.Add(PreencherDataSetTabFinPromotora(dr));
                    }
                }

                if (dsRetorno.Tables[4].Rows.Count > 0)
                {
                    tabFin.Empregadores = new List<TabFinEmpregadores>();

                    foreach (DataRow dr in dsRetorno.Tables[4].Rows)
                    {
                        tabFin.Empregadores.Add(PreencherDataSetTabFinEmpregador(dr));
                    }
                }
            }

            // Null means no table has this ID. Only the first row of the first set is used.
            return tabFin;
        }

        /// <summary>
        /// Método que faz a consulta de Tabelas Financeiras por Codigo da Tabela com os dados na base
        /// </summary>
        /// <param name="pCodigoTabela">Codigo da Tabela</param>
        /// <returns>Objeto de Tabela Financeira</returns>
        public TabFin ConsultarTabelaFinanciamento_Codigo(string pCodigoTabela)
        {
            #region [ Parâmetros da SP ]
            //    @TFCODTAB      VARCHAR(80)
            #endregion

            object[] _parametros ={
                pCodigoTabela
            };

            DataSet dsRetorno = AcessoTabelasIXTEREN.ObterRegistros(PROC_TABFIN_CONSULTAR_CODIGO, ref _parametros);
            TabFin tabFin = null;

            // Only the first row is read, so if the code matches several rows the others are
            // ignored. Returns null when none match.
            if (dsRetorno.Tables[0].Rows.Count > 0)
            {
                tabFin = PreencherDataSetTabFin(dsRetorno.Tables[0].Rows[0]);
            }

            return tabFin;
        }

        /// <summary>
        /// Método que faz a consulta de Descrição da Tabela com os dados na base
        /// </summary>
        /// <param name="pIDTabela">ID da Tabela</param>
        /// <returns>Descrição da Tabela</returns>
        public string ConsultarDescricaoTabela(int pIDTabela)
        {
            #region [ Parâmetros da SP ]
            //   @TFIDTAB INT          = NULL,
            //   @TFNOMETAB          VARCHAR(80) OUTPUT
            #endregion

            object[] _parametros ={
                pIDTabela,
                string.Empty.PadLeft(80, ' ')
            };

            AcessoTabelasIXTEREN.ObterRegistros(PROC_TABFIN_CONSULTA_DESCRICAO, ref _parametros);

            // The description comes back through the output slot: ObterRegistros takes the array
            // by ref, and the last element holds the value the procedure returns. The 80-space
            // placeholder sets that slot's type and its 80-character width.
            return Convert.ToString(_parametros[_parametros.Length - 1]);
        }

        /// <summary>
        /// Método que faz a inclusão de Tabelas Financeiras com os dados na base
        /// </summary>
        /// <param name="pIDTabOriginal">ID da Tabela original (valor caso haja sincronismo)</param>
        /// <param name="pCodigoTabela">Codigo da Tabela</param>
        /// <param name="pNomeTabela">Nome da Tabela</param>
        /// <param name="pDataVigenciaInicial">Data de Vigencia Inicial</param>
        /// <param name="pDataVigenciaFinal">Data de Vigencia Final</param>
        /// <param name="pObservacao">Observação do Registro</param>
        /// <param name="pNumeroCessao">Numero da Cessão</param>
        /// <param name="pLoginUsuario">Login do Usuario</param>
        /// <returns>ID da Tabela</returns>
        public int IncluirTabelaFinanciamento(int pIDTabOriginal, string pCodigoTabela, string pNomeTabela, DateTime pDataVigenciaInicial, DateTime pDataVigenciaFinal, string pObservacao, string pNumeroCessao, string pLoginUsuario)
        {
            #region [ Parâmetros da SP ]
            //    @TFIDTAB INT              = NULL,
            //    @TFCODTAB VARCHAR(80),
            //    @TFNOMETAB VARCHAR(80),
            //    @TFATIVO              INT,
            //    @TFDTVIGINI DATETIME       = NULL,
            //    @TFDTVIGFIM DATETIME       = NULL,
            //    @TFOBSERVACAO VARCHAR(255) = NULL,
            //    @TFUSUALT VARCHAR(30),
            //    @TFDTALT DATETIME,
            //    @TFIDTAB_ORIG INT = NULL
            #endregion

            object[] _parametros ={
                pIDTabOriginal,
                pCodigoTabela,
                pNomeTabela,
                (int)TiposCartao.TipoSituacao.Inativo,
                pDataVigenciaInicial,
                pDataVigenciaFinal,
                pObservacao,
                pNumeroCessao,
                pLoginUsuario,
                DateTime.Now,
                0
            };

            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_TABFIN_INCLUIR, ref _parametros);

            // The new table ID is read from the last slot after the call; the trailing 0 in the
            // array only reserves that output position. Changing the element count or order moves
            // the value this line reads.
            return Convert.ToInt32(_parametros[_parametros.Length - 1]);
        }

        /// <summary>
        /// Método que faz a exclusão de Tabelas Financeiras Taxas com os dados na base
        /// </summary>
        /// <param name="pIDTabela">ID da Tabela</param>
        public void ExcluirTabelaFinanciamentoTaxas(int pIDTabela)
        {
            #region [ Parâmetros da SP ]
            //    @TTIDTAB INT
            #endregion

            object[] _parametros ={
                pIDTabela
            };

            // Deletes every rate for the table. The rate rows are then re-added one by one with
            // IncluirTabelaFinanciamentoTaxas.
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_TABFIN_TAXAS_EXCLUIR, ref _parametros);
        }

        /// <summary>
        /// Método que faz a inclusão de Tabelas Financeiras Taxas com os dados na base
        /// </summary>
        /// <param name="pIDTabela">ID da Tabela</param>
        /// <param name="pPrazoINI">Prazo Inicial</param>
        /// <param name="pPrazoFIM">Prazo Final</param>
        /// <param name="pTaxa">Taxa da Tabela</param>
        /// <param name="pVlrMinSaque">Valor minimo de saque</param>
        /// <param name="pPorcentagemComissao">Porcentagem Comissão</param>
        /// <param name="pTaxaCessao">Taxa Cessão</param>
        /// <param name="pTaxaCessao2">Taxa Cessão 2</param>
        public void IncluirTabelaFinanciamentoTaxas(int pIDTabela, int pPrazoINI, int pPrazoFIM, double pTaxa, double pVlrMinSaque, double pPorcentagemComissao, double pTaxaCessao, double pTaxaCessao2)
        {
            #region [ Parâmetros da SP ]
            //    @TTIDTAB  INT,
            //    @TTPRZINI INT,
            //    @TTPRZFIM INT,
            //    @TTTAXA   FLOAT,
            //    @TTVLRMINSAQ DECIMAL(10,2),
            //    @TTPERCCMSS DECIMAL(5,2),
            //    @TTTXCESS DECIMAL(9,2),
            //    @TTTXCESS2 DECIMAL(9,2)
            #endregion

            object[] _parametros ={
                pIDTabela,
                pPrazoINI,
                pPrazoFIM,
                pTaxa,
                pVlrMinSaque,
                pPorcentagemComissao,
                pTaxaCessao,
                pTaxaCessao2
            };

            // Doubles are passed to DECIMAL parameters, so the database rounds them to the
            // declared scale: 0.125 sent to DECIMAL(5,2) becomes 0.13.
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_TABFIN_TAXAS_INCLUIR, ref _parametros);
        }

        /// <summary>
        /// Método que faz a exclusão de Tabelas Financeiras Produto com os dados na base
        /// </summary>
        /// <param name="pIDTabela">ID da Tabela</param>
        public void ExcluirTabelaFinanciamentoProduto(int pIDTabela)
        {
            #region [ Parâmetros da SP ]
            //    @TPIDTAB INT
            #endregion

            object[] _parametros ={
                pIDTabela
            };

            // Deletes all products of the table, so a following sequence of
            // IncluirTabelaFinanciamentoProduto calls replaces the set.
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_TABFIN_PRODUTOS_EXCLUIR, ref _parametros);
        }

        /// <summary>
        /// Método que faz a inclusão de Tabelas Financeiras Produto com os dados na base
        /// </summary>
        /// <param name="pIDTabela">ID da Tabela</param>
        /// <param name="pTipoProposta">Tipo da Proposta</param>
        /// <param name="pCodigoProduto">Codigo do Produto</param>
        /// <param name="pTipoFormalizacao">Tipo Formalização</param>
        /// <param name="pPorcentagemMinimaTroco">Porcentagem minima valor Troco</param>
        /// <param name="pValorMinimoTroco">Valor Minimo Troco</param>
        public void IncluirTabelaFinanciamentoProduto(int pIDTabela, TiposCartao.TipoProposta pTipoProposta, int pCodigoProduto, TiposCartao.TipoFormalizacao pTipoFormalizacao, double pPorcentagemMinimaTroco, double pValorMinimoTroco, string pPagamentoBoleto, int pQtdParcelasPagas)
        {
            #region [ Parâmetros da SP ]
            //    @TPIDTAB INT
            //    @TPTPPROP                 INT,
            //    @TPCODPROD INT,
            //    @TPTPFORMALIZ VARCHAR(2),
            //    @TPPERCMINLIB DECIMAL(5,2),
            //    @TPVLRMINLIB DECIMAL(12,2),
            #endregion
            string pagBoleto = string.Empty;

            // Maps the display labels back to the one-letter stored codes used when reading. Any
            // other label, including "Não Definido", is sent as an empty string.
            if (pPagamentoBoleto == "Promotora")
            {
                pagBoleto = "P";
            }
            else if (pPagamentoBoleto == "Matriz")
            {
                pagBoleto = "M";
            }


            // Proposal and formalization types are converted to stored codes with the same
            // TiposCartao helpers used when reading.
            object[] _parametros ={
                pIDTabela,
                TiposCartao.ConverterTipoProposta(pTipoProposta),
                pCodigoProduto,
                TiposCartao.ConverterTipoFormalizacao(pTipoFormalizacao),
                pPorcentagemMinimaTroco,
                pValorMinimoTroco,
                pagBoleto,
                pQtdParcelasPagas
            };

            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_TABFIN_PRODUTOS_INCLUIR, ref _parametros);
        }

        /// <summary>
        /// Método que faz a alteração do Status de Tabelas Financeiras com os dados na base
        /// </summary>
        /// <param name="pIDTabela">ID da Tabela</param>
        /// <param name="pStatus">Status do Cadastro</param>
        /// <param name="pLoginUsuario">Login do Usuario</param>
        /// <param name="pDataAlteracao">Data da Alteração</param>
        /// <param name="pObservacao">Observação do Registro</param>
        /// <param name="pIDTrans">ID da Transação com erro</param>
        public void AlterarStatusTabelaFinanciamento(int pIDTabela, TiposCartao.TipoSituacao pStatus, string pLoginUsuario, DateTime pDataAlteracao, string pObservacao, int pIDTrans)
        {
            #region [ Parâmetros da SP ]
            //    @TFIDTAB INT         = NULL,
            //    @TFATIVO INT,
            //    @TFUSUALT VARCHAR(20),
            //    @TFDTALT DATETIME,
            //    @TFOBSERVACAO VARCHAR(255) = NULL,
            //    @IdTransacao INT = NULL
            #endregion

            object[] _parametros ={
                pIDTabela,
                TiposCartao.ConverterTipoSituacao(pStatus),
                pLoginUsuario,
                pDataAlteracao,
                pObservacao == null ? DBNull.Value : (object)pObservacao,
                pIDTrans
            };

            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_TABFIN_ALTERAR_STATUS, ref _parametros);
        }

        /// <summary>
        /// Método que faz a consulta de Tabelas Financeiras com os dados na base
        /// </summary>
        /// <param name="pCodigoTabela">Codigo da Tabela</param>
        /// <param name="pNomeTabela">Nome da Tabela</param>
        /// <param name="pCodigoPromotora">Codigo da Promotora</param>
        /// <param name="pCodigoEmpregador">Codigo do Empregador</param>
        /// <param name="pStatus">Status do Cadastro</param>
        /// <param name="pTipoProposta">Tipo da Proposta</param>
        /// <param name="pStartRow">StartRow da Paginação</param>
        /// <param name="pMaxRows">MaxRows da Paginação</param>
        /// <param name="pOrderByField">Campo do OrderBy da Paginação</param>
        /// <param name="pOrderByDirection">Direção do OrderBy da Paginação</param>
        /// <returns>Lista de Tabelas Financeiras</returns>
        public TabsFin ConsultarTabFin_ListaPaginada(string pCodigoTabela, string pNomeTabela, int pCodigoPromotora, int pCodigoEmpregador, TiposCartao.TipoSituacao pStatus, TiposCartao.TipoProposta pTipoProposta, int pStartRow, int pMaxRows, string pOrderByField, string pOrderByDirection)
        {
            #region [ Parâmetros da SP ]
            //    @TFCODTAB VARCHAR (80) = NULL,
            //    @TFNOMETAB VARCHAR(80) = NULL,
            //    @TFCODPROM INT = NULL,
            //    @TFRCODEMPR INT = NULL,
            //    @TFATIVO INT,
            //    @TFTPPROP INT,
            //    @RetornarTotal VARCHAR(1),
            //    @StartRow INT ,
            //    @MaxRows INT ,
            //    @OrderByField VARCHAR(100)     ,
            //    @OrderByDirection VARCHAR(4)   ,
            //    @TotalRows INT OUTPUT
            #endregion
            TabsFin tabsFin = null;

            // The argument order must match the procedure's parameter list exactly, because the
            // values are bound by position.
            object[] _parametros ={
                pCodigoTabela,
                pNomeTabela,
                pCodigoPromotora,
                pCodigoEmpregador,
                TiposCartao.ConverterTipoSituacao(pStatus),
                TiposCartao.ConverterTipoProposta(pTipoProposta),
                "N",
                pStartRow,
                pMaxRows,
                pOrderByField,
                pOrderByDirection,
                0 //TotalRows
            };

            DataSet dsRetorno = AcessoTabelasIXTEREN.ObterRegistros(PROC_TABFIN_LISTA_PAGINADA, ref _parametros);

            // Returns null, not an empty TabsFin, when nothing matches or no result set comes
            // back. Callers must check for null.
            if (dsRetorno.Tables.Count > 0 && dsRetorno.Tables[0].Rows.Count > 0)
            {
                tabsFin = new TabsFin();

                foreach (DataRow dr in dsRetorno.Tables[0].Rows)
                {
                    tabsFin.Add(PreencherDataSetTabFin(dr));
                }
            }

            // A null result here means no rows; an empty list is never returned.
            return tabsFin;
        }

        /// <summary>
        /// Método que faz a consulta da Quantidade de Registros retornados da consulta de Tabelas Financeiras
        /// </summary>
        /// <param name="pCodigoTabela">Codigo da Tabela</param>
        /// <param name="pNomeTabela">Nome da Tabela</param>
        /// <param name="pCodigoPromotora">Codigo da Promotora</param>
        /// <param name="pCodigoEmpregador">Codigo do Empregador</param>
        /// <param name="pStatus">Status do Cadastro</param>
        /// <param name="pTipoProposta">Tipo da Proposta</param>
        /// <param name="pOrderByField">Campo do OrderBy da Paginação</param>
        /// <param name="pOrderByDirection">Direção do OrderBy da Paginação</param>
        /// <returns>Quantidade de Registros retornados da consulta</returns>
        public int ConsultarTabFin_QtdListaPaginada(string pCodigoTabela, string pNomeTabela, int pCodigoPromotora, int pCodigoEmpregador, TiposCartao.TipoSituacao pStatus, TiposCartao.TipoProposta pTipoProposta, string pOrderByField, string pOrderByDirection)
        {
            #region [ Parâmetros da SP ]
            //    @TFCODTAB VARCHAR (80) = NULL,
            //    @TFNOMETAB VARCHAR(80) = NULL,
            //    @TFCODPROM INT = NULL,
            //    @TFRCODEMPR INT = NULL,
            //    @TFATIVO INT,
            //    @TFTPPROP INT,
            //    @RetornarTotal VARCHAR(1),
            //    @StartRow INT ,
            //    @MaxRows INT ,
            //    @OrderByField VARCHAR(100)     ,
            //    @OrderByDirection VARCHAR(4)   ,
            //    @TotalRows INT OUTPUT
            #endregion

            object[] _parametros ={
                pCodigoTabela,
                pNomeTabela,
                pCodigoPromotora,
                pCodigoEmpregador,
                TiposCartao.ConverterTipoSituacao(pStatus),
                TiposCartao.ConverterTipoProposta(pTipoProposta),
                "S",
                0,
                0,
                pOrderByField,
                pOrderByDirection,
                0 // TotalRow 
            };

            // ExecutarRequisicao is enough here because only the output value is needed, not a
            // result set.
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_TABFIN_LISTA_PAGINADA, ref _parametros);

            // The total comes back in the last (output) slot. "S" in the RetornarTotal position
            // asks the procedure for the count only; StartRow and MaxRows are 0 because no page is
            // read.
            return Convert.ToInt32(_parametros[_parametros.Length - 1]);
        }

        /// <summary>
        /// Método que faz a inclusão de Tabelas Financeiras Promotora com os dados na base
        /// </summary>
        /// <param name="pIDTabela">ID da Tabela</param>
        /// <param name="pCodigoPromotora">Codigo da Promotora</param>
        public void IncluirTabelaFinanciamentoPromotora(int pIDTabela, int pCodigoPromotora)
        {
            #region [ Parâmetros da SP ]
            //    @TPRIDTAB INT,
            //    @TPRCODPROM INT
            #endregion

            object[] _parametros ={
                pIDTabela,
                pCodigoPromotora,
                DateTime.Now
            };

            // DateTime.Now is sent as a third value for the link's date alongside the table and
            // promoter.
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_TABFIN_PROMOTORAS_INCLUIR, ref _parametros);
        }

        /// <summary>
        /// Método que faz a exclusão de Tabelas Financeiras Promotora com os dados na base
        /// </summary>
        /// <param name="pIDTabela">ID da Tabela</param>
        /// <param name="pCodigoPromotora">Codigo da Promotora</param>
        /// <param name="pIdTrans">ID da Transação com erro</param>
        public void ExcluirTabelaFinanciamentoPromotoras(int pIDTabela, int pCodigoPromotora, int pIdTrans)
        {
            #region [ Parâmetros da SP ]
            //   @TPRIDTAB INT = NULL,
            //   @STPRCODPROM INT = NULL,
            //   @IdTransacao INT = NULL
            #endregion

            object[] _parametros ={
                pIDTabela,
                pCodigoPromotora,
                pIdTrans
            };

            // The table ID comes first here; ExcluirPromotorasTabelaFinanciamento takes the
            // promoter first for a different procedure. Swapping the two calls swaps the meaning
            // of the IDs.
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_TABFIN_PROMOTORAS_EXCLUIR_PROMOTORAS, ref _parametros);
        }

        /// <summary>
        /// Método que faz a exclusão de Tabelas Financeiras com Promotora com os dados na base
        /// </summary>
        /// <param name="pCodigoPromotora">Codigo da Promotora</param>
        /// <param name="pIDTabela">ID da Tabela</param>
        /// <param name="pIDTrans">ID da Transação com erro</param>
        public void ExcluirPromotorasTabelaFinanciamento(int pCodigoPromotora, int pIDTabela, int pIDTrans)
        {
            #region [ Parâmetros da SP ]
            //    @TPRCODPROM INT = NULL,
            //    @TPRIDTAB INT = NULL,
            //    @IdTransacao INT = NULL
            #endregion

            object[] _parametros ={
                pCodigoPromotora,
                pIDTabela,
                pIDTrans
            };

            // Argument order is promoter then table, as the procedure's parameters are positional.
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_TABFIN_PROMOTORAS_EXCLUIR_TABELAS, ref _parametros);
        }

        /// <summary>
        /// Método que faz a consulta de Tabelas Financeiras da Promotora com os dados na base
        /// </summary>
        /// <param name="pTipoConsulta">Tipo da Consulta</param>
        /// <param name="pCodigo">Codigo da Promotora</param>
        /// <returns>Lista de Tabelas Financeiras Promotora</returns>
        public List<TabFinPromotoras> ConsultarTabelaFinanciamentoPromotoras(string pTipoConsulta, int pCodigo)
        {
            #region [ Parâmetros da SP ]
            //    @VARTIPOCONSULTA CHAR(1),
            //    @VARCODIGO INT = 0
            #endregion

            object[] _parametros ={
                pTipoConsulta,
                pCodigo
            };

            DataSet dsTabela = AcessoTabelasIXTEREN.ObterRegistros(PROC_TABFIN_PROMOTORAS_CONSULTAR, ref _parametros);

            List<TabFinPromotoras> _lstResult = new List<TabFinPromotoras>();
            // Each row also carries the table code and names from the join. Every listed column
            // must be present in the result, or the indexer throws.
            foreach (DataRow dr in dsTabela.Tables[0].Rows)
            {
                _lstResult.Add(new TabFinPromotoras
                {
                    IDTabela = Convert.ToInt32(dr["TPRIDTAB"]),
                    CodigoPromotora = Convert.ToInt32(dr["TPRCODPROM"]),
                    CodigoTabFin = Convert.ToString(dr["TFCODTAB"]),
                    NomeTabela = Convert.ToString(dr["TFNOMETAB"]),
                    NomePromotora = Convert.ToString(dr["PRNOMEPROM"])
                });
            }

            return _lstResult;
        }

        /// <summary>
        /// Método que faz a inclusão de Tabelas Financeiras Empregador com os dados na base
        /// </summary>
        /// <param name="pIDTabela">ID da Tabela</param>
        /// <param name="pCodigoEmpregador">Codigo do Empregador</param>
        public void IncluirTabelaFinanciamentoEmpregador(int pIDTabela, int pCodigoEmpregador)
        {
            #region [ Parâmetros da SP ]
            //    @TEIDTAB INT,
            //    @TECODEMPR INT
            #endregion

            object[] _parametros ={
                pIDTabela,
                pCodigoEmpregador,
                DateTime.Now
            };

            // DateTime.Now is sent as a third value alongside the table and employer.
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_TABFIN_EMPREGADORES_INCLUIR, ref _parametros);
        }

        /// <summary>
        /// Método que faz a exclusão de Tabelas Financeiras Empregador com os dados na base
        /// </summary>
        /// <param name="pIDTabela">ID da Tabela</param>
        /// <param name="pCodigoEmpregador">Codigo do Empregador</param>
        /// <param name="pIDTrans">ID da Transação com erro</param>
        public void ExcluirTabelaFinanciamentoEmpregadores(int pIDTabela, int pCodigoEmpregador, int pIDTrans)
        {
            #region [ Parâmetros da SP ]
            //   @TEIDTAB INT = NULL,
            //   @TECODEMPR INT = NULL,
            //   @IdTransacao INT = NULL
            #endregion

            object[] _parametros ={
                pIDTabela,
                pCodigoEmpregador,
                pIDTrans
            };

            // Table first, then employer, matching this procedure's positional parameters.
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_TABFIN_EMPREGADORES_EXCLUIR_EMPREGADORES, ref _parametros);
        }


        /// <summary>
        /// Método que faz a exclusão de Tabelas Financeiras com Empregador com os dados na base
        /// </summary>
        /// <param name="pCodigoEmpregador">Codigo do Empregador</param>
        /// <param name="pIDTabela">ID da Tabela</param>
        /// <param name="pIDTrans">ID da Transação com erro</param>
        public void ExcluirEmpregadorTabelaFinanciamento(int pCodigoEmpregador, int pIDTabela, int pIDTrans)
        {
            #region [ Parâmetros da SP ]
            //    @TECODEMPR INT = NULL,
            //    @TEIDTAB INT = NULL,
            //    @IdTransacao INT = NULL
            #endregion

            object[] _parametros ={
                pCodigoEmpregador,
                pIDTabela,
                pIDTrans
            };

            // Employer first, then table; the order is the reverse of
            // ExcluirTabelaFinanciamentoEmpregadores.
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_TABFIN_EMPREGADORES_EXCLUIR_TABELAS, ref _parametros);
        }

        /// <summary>
        /// Método que faz a consulta de Tabelas Financeiras do Empregador com os dados na base
        /// </summary>
        /// <param name="pTipoConsulta">Tipo da Consulta</param>
        /// <param name="pCodigo">Codigo do Empregador</param>
        /// <returns>Lista de Tabelas Financeiras Empregador</returns>
        public List<TabFinEmpregadores> ConsultarTabelaFinanciamentoEmpregadores(string pTipoConsulta, int pCodigo)
        {
            #region [ Parâmetros da SP ]
            //    @VARTIPOCONSULTA CHAR(1),
            //    @VARCODIGO INT = 0
            #endregion

            object[] _parametros ={
                pTipoConsulta,
                pCodigo
            };

            DataSet dsTabela = AcessoTabelasIXTEREN.ObterRegistros(PROC_TABFIN_EMPREGADORES_CONSULTAR, ref _parametros);

            List<TabFinEmpregadores> _lstResult = new List<TabFinEmpregadores>();
            // The table and employer names come from joined columns; a missing column throws.
            foreach (DataRow dr in dsTabela.Tables[0].Rows)
            {
                _lstResult.Add(new TabFinEmpregadores
                {
                    IDTabela = Convert.ToInt32(dr["TEIDTAB"]),
                    CodigoEmpregador = Convert.ToInt32(dr["TECODEMPR"]),
                    NomeTabela = Convert.ToString(dr["TFNOMETAB"]),
                    NomeEmpregador = Convert.ToString(dr["EMNOMEEMP"])
                });
            }

            return _lstResult;
        }

        /// <summary>
        /// Método que faz a consulta de Tabelas Financeiras com os dados na base
        /// </summary>
        /// <param name="pTipoProposta">Tipo da Proposta</param>
        /// <param name="pCodigoPromotora">Codigo da Promotora</param>
        /// <param name="pCodigoEmpregador">Codigo do Empregador</param>
        /// <returns>Lista de Tabelas Financeiras do filtro</returns>
        public TabsFin ConsultarTabelasFinanciamento(int pTipoProposta, string pCodigoPromotora, int pCodigoEmpregador)
        {
            #region [ Parâmetros da SP ]
            //    @TPTPPROP INT = NULL,
            //    @TPCODPROM VARCHAR(80) = NULL,
            //    @TPCODEMPR INT = NULL,
            //    @DATAATUAL DATETIME = NULL

            #endregion

            object[] _parametros ={
                pTipoProposta,
                pCodigoPromotora,
                pCodigoEmpregador,
                DateTime.Now.Date
            };

            DataSet dsRetorno = AcessoTabelasIXTEREN.ObterRegistros(PROC_TABFIN_CONSULTA, ref _parametros);
            // Unlike the paginated list, this always returns a TabsFin, empty when nothing
            // matches.
            TabsFin tabsFin = new TabsFin();

            foreach (DataRow dr in dsRetorno.Tables[0].Rows)
            {
                tabsFin.Add(PreencherDataSetTabFin(dr));
            }

            return tabsFin;
        }

        /// <summary>
        /// Método que faz a consulta de Tabelas Financeiras com os dados na base
        /// </summary>
        /// <param name="pCodigoPromotora">Codigo da Promotora</param>
        /// <param name="pCodigoEmpregador">Codigo do empregador</param>
        /// <param name="pTipoDeProposta">Codigo do tipo de proposta</param>
        /// <param name="pTipoProduto">Codigo do produto</param>
        /// <param name="pPrazo">Codigo do prazo</param>
        /// <returns>TabsFin</returns>
        public TabsFin ConsultarTabelasFinanciamento(string pCodigoPromotora, int pCodigoEmpregador, int pTipoDeProposta, int pTipoProduto, int pPrazo)
        {
            #region [ Parâmetros da SP ]
            ////    @PROMOTORA VARCHAR(80) = NULL,
            ////    @EMPREGADOR INT = NULL,
            ////    @TIPOPROPOSTA INT = NULL,
            ////    @PROCODIGO INT,
            ////    @NUMERODEPARCELAS INT,
            ////    @DATAATUAL DATETIME = NULL
            #endregion

            object[] _parametros ={
                pCodigoPromotora,
                pCodigoEmpregador,
                pTipoDeProposta,
                pTipoProduto,
                pPrazo,
                DateTime.Now.Date
            };

            DataSet dsRetorno = AcessoTabelasIXTEREN.ObterRegistros(PROC_TABFIN_SIMULACAO_CONSULTA, ref _parametros);
            TabsFin tabsFin = new TabsFin();
            TabFin tabFin;

            foreach (DataRow dr in dsRetorno.Tables[0].Rows)
            {
                // Each row carries header, rate and product columns together. So each TabFin here
                // holds exactly one rate and one product, and the same table can appear once per
                // matching row.
                tabFin = PreencherDataSetTabFin(dr);
                tabFin.TaxasPrazos = new List<TabFinTaxas> { PreencherDataSetTabFinTaxas(dr) };
                tabFin.Produtos = new List<TabFinProduto> { PreencherDataSetTabFinProduto(dr) };

                tabsFin.Add(tabFin);
            }

            return tabsFin;
        }

        /// <summary>
        /// Método que faz a consulta de Tabelas Financeiras com os dados na base
        /// </summary>
        /// <param name="pCodigoPromotora">Codigo da Promotora</param>
        /// <param name="pCodigoEmpregador">Codigo do empregador</param>
        /// <param name="pTipoDeProposta">Codigo do tipo de proposta</param>
        /// <param name="pTipoProduto">Codigo do produto</param>
        /// <param name="pPrazo">Codigo do prazo</param>
        /// <returns>TabsFin</returns>
        public TabsFin ConsultarTabelasFinanciamentoDisponiveis(int pCodigoPromotora, int pCodigoEmpregador, int pTipoDeProposta = 0, int pTipoProduto = 0, int pPrazo = 0)
        {
            #region [ Parâmetros da SP ]
            ////    @PROMOTORA VARCHAR(80) = NULL,
            ////    @EMPREGADOR INT = NULL,
            ////    @TIPOPROPOSTA INT = NULL,
            ////    @PROCODIGO INT,
            ////    @NUMERODEPARCELAS INT,
            ////    @DATAATUAL DATETIME = NULL
            #endregion

            object[] _parametros ={
                pCodigoPromotora,
                pCodigoEmpregador,
                pTipoDeProposta,
                pTipoProduto,
                pPrazo,
                DateTime.Now.Date
            };

            // The zero defaults for proposal type, product and term are passed through
            // TratarValoresNulos before the call.
            _parametros = TratarValoresNulos(_parametros);

            DataSet dsRetorno = AcessoTabelasIXTEREN.ObterRegistros(PROC_TABFIN_SIMULACAO_CONSULTA_DISPONIVEIS, ref _parametros);
            TabsFin tabsFin = new TabsFin();
            TabFin tabFin;

            foreach (DataRow dr in dsRetorno.Tables[0].Rows)
            {
                // This set has no rate columns, so TaxasPrazos is left unset. Each row gives one
                // product.
                tabFin = PreencherDataSetTabFin(dr);
                tabFin.Produtos = new List<TabFinProduto> { PreencherDataSetTabFinProduto(dr) };

                tabsFin.Add(tabFin);
            }

            return tabsFin;
        }

        /// <summary>
        /// Método que faz a consulta de Tabelas Financeiras com os dados na base
        /// </summary>
        /// <param name="pCodigoPromotora">Codigo da Promotora</param>
        /// <param name="pCodigoEmpregador">Codigo do empregador</param>
        /// <param name="pTipoDeProposta">Codigo do tipo de proposta</param>
        /// <param name="pTipoProduto">Codigo do produto</param>
        /// <returns>TabsFin</returns>
        public TabsFin ConsultarTabelasFinanciamentoConsignado(string pCodigoPromotora, int pCodigoEmpregador, int pTipoDeProposta, int pTipoProduto)
        {
            #region [ Parâmetros da SP ]
            ////    @PROMOTORA VARCHAR(80) = NULL,
            ////    @EMPREGADOR INT = NULL,
            ////    @TIPOPROPOSTA INT = NULL,
            ////    @PROCODIGO INT,
            ////    @DATAATUAL DATETIME = NULL
            #endregion

            object[] _parametros ={
                pCodigoPromotora,
                pCodigoEmpregador,
                pTipoDeProposta,
                pTipoProduto,
                DateTime.Now.Date
            };

            // Only table header columns are mapped here; no rates or products are attached.
            DataSet dsRetorno = AcessoTabelasIXTEREN.ObterRegistros(PROC_TABFIN_SIMULACAO_CONSIGNADO, ref _parametros);
            TabsFin tabsFin = new TabsFin();

            foreach (DataRow dr in dsRetorno.Tables[0].Rows)
            {
                tabsFin.Add(PreencherDataSetTabFin(dr));
            }

            return tabsFin;
        }

        /// <summary>
        /// Método que faz a sincronização das tabelas
        /// </summary>
        /// <param name="pIDTabela">ID da Tabela</param>
        /// <param name="pLoginUsuario">Login do Usuario</param>
        public void SincronizarTabelaFinanciamento(int pIDTabela, string pLoginUsuario)
        {
            #region [ Parâmetros da SP ]
            //    @TFIDTAB INT,
            //    @TFUSUALT VARCHAR(30),
            //    @TFDTALT DATETIME
            #endregion

            object[] _parametros ={
                pIDTabela,
                pLoginUsuario,
                DateTime.Now
            };

            // The change time is taken here with DateTime.Now, so the caller supplies only the
            // table and user.
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_TABFIN_SINCRONIZAR, ref _parametros);
        }


        #endregion

        #region IExtrairDadosCSV
        /// <summary>
        /// Obtém o DataSet para a listagem CSV
        /// </summary>
        /// <param name="pLoginUsuario">Login do Usuário</param>
        /// <returns>Dados para Exportação</returns>
        public DataSet GetDataSetToCSV(string pLoginUsuario)
        {
            object[] _parametros ={
                pLoginUsuario,                      // @VARLOGIN
            };

            // The DataSet is returned as the procedure produced it; column layout and any
            // filtering by login are up to the procedure.
            DataSet dsDados = AcessoTabelasIXTEREN.ObterRegistros(PROC_TABFIN_DATASET_CSV, ref _parametros);
            return dsDados;
        }
        #endregion
        /// <summary>
        /// Método que faz a consulta de Tabelas Financeiras sem filtro com os dados na base
        /// </summary>      
        /// <returns>Lista de Tabelas Financeiras do filtro</returns>
        public TabsFin ConsultarListaTabsFin()
        {
            TabsFin tabsFin = null;

            // An empty array is still passed by ref because the helper's signature requires it.
            object[] _parametros = new Object[] { };

            DataSet dsRetorno = AcessoTabelasIXTEREN.ObterRegistros(PROC_TABFIN_LISTA_TABSFIN, ref _parametros);

            // Returns null when there are no rows, the same as the paginated list.
            if (dsRetorno.Tables.Count > 0 && dsRetorno.Tables[0].Rows.Count > 0)
            {
                tabsFin = new TabsFin();

                foreach (DataRow dr in dsRetorno.Tables[0].Rows)
                {
                    tabsFin.Add(PreencherDataSetTabFin(dr));
                }
            }

            return tabsFin;
        }
    }
}
