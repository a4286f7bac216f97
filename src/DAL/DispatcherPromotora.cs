/*
 * Loads and saves promotora records and their related data through the stored procedures named by
 * the constants below. Each call passes a positional object array whose order must match the
 * procedure's parameters. Query methods hand each returned row to PreencherDataSetPromotora, which
 * builds a full Promotora with its address, phones, e-mails, bank account and webhook settings.
 * Insert, count and description calls read their result from the last array slot after the call,
 * so that slot has to stay last. Observations and links to financial tables use separate
 * procedures, and GetDataSetToCSV returns an unmapped DataSet for the CSV export interface.
 */
using System;
using System.Data;
using System.Linq;
using IXTEREN.Cartao.DML;
using IXTEREN.Util;
using IXTEREN.Util.DML;
using IXTEREN.Padrao.Interfaces;
using IXTEREN.Acesso.DML;
using IXTEREN.Util.DAL;

namespace IXTEREN.Cartao.DAL
{
    /// <summary>
    /// Classe responsável pelo acesso a dados de promotora
    /// </summary>
    internal class DispatcherPromotora : DispatcherBaseJD, IExtrairDadosCSV, IDispatcherPromotora
    {
        #region Procedures

        /// <summary>
        /// Procedure names used by the methods below. If a name changes, the matching parameter
        /// array must follow that procedure's parameter list, because values are matched by
        /// position only.
        /// </summary>
        private const string PROC_PROMOTORA_CONSULTA_CODIGO = "IXTEREN_SP_PROMOTORACONSULTA_CODIGO_V9";
        private const string PROC_PROMOTORA_CONSULTA_CODEXT = "IXTEREN_SP_PROMOTORACONSULTA_CODEXT_V5";
        private const string PROC_PROMOTORA_CONSULTA_DESCRICAO = "IXTEREN_SP_PROMOTORACONSULTA_DESCRICAO";
        private const string PROC_PROMOTORA_CONSULTA_CNPJ = "IXTEREN_SP_PROMOTORACONSULTA_CNPJ_V6";
        private const string PROC_PROMOTORA_CONSULTA_USUARIO = "IXTEREN_SP_PROMOTORACONSULTA_USUARIO_V5";
        private const string PROC_PROMOTORA_CONSULTA_LOJA = "IXTEREN_SP_PROMOTORACONSULTA_LOJA_V6";
        private const string PROC_PROMOTORA_CONSULTA_LISTA = "IXTEREN_SP_PROMOTORACONSULTA_LISTA_V6";
        private const string PROC_PROMOTORA_CONSULTA_PAGINADA_USUARIO = "IXTEREN_SP_PROMOTORACONSULTA_PAG_USUARIO_V8";        
        private const string PROC_PROMOTORA_INCLUIR = "IXTEREN_SP_PROMOTORA_INCLUIR_V9";
        private const string PROC_PROMOTORA_ALTERAR = "IXTEREN_SP_PROMOTORA_ALTERAR_V9";
        private const string PROC_PROMOTORA_ALTERARSTATUS = "IXTEREN_SP_PROMOTORA_ALTERARSTATUS";
        private const string PROC_PROMOTORA_DATASET_CSV = "IXTEREN_SP_PROMOTORA_DATASET_CSV_V3";

        //Promotoras x TabFins
        private const string PROC_TABFIN_PROMOTORAS_EXCLUIR_PROMOTORAS = "IXTEREN_SP_TABFIN_PROMOTORAS_EXCLUIR_PROMOTORAS_V2";
        private const string PROC_TABFIN_PROMOTORAS_INCLUIR = "IXTEREN_SP_TABFIN_PROMOTORAS_INCLUIR";

        //Promotora Observações
        private const string PROC_PROMOTORA_OBSERVACAO_INCLUIR = "IXTEREN_SP_PROMOTORA_OBSERVACAO_INCLUIR";
        private const string PROC_PROMOTORA_OBSERVACAO_CONSULTAR = "IXTEREN_SP_PROMOTORA_OBSERVACAO_CONSULTAR";

        #endregion

        #region Métodos

        #region Consultas

        /// <summary>
        /// Consultar Promotora por Código
        /// </summary>
        /// <param name="pCodigoPromotora">Código da Promotora</param>
        
        public Promotora ConsultarPromotora_Codigo(int pCodigoPromotora)
        {
            // Returns null rather than an empty object when nothing matches. If several rows come
            // back, only the first one is mapped.
            Promotora pPromotoraRetorno = null;
            object[] vetorParametrosProcedure = { pCodigoPromotora };
            DataSet dsQuery = AcessoTabelasIXTEREN.ObterRegistros(PROC_PROMOTORA_CONSULTA_CODIGO, ref vetorParametrosProcedure);

            // Both checks guard the row access below. A DataSet with no tables, or with an empty
            // first table, leads to the null return instead of an index error.
            if ((dsQuery.Tables.Count > 0) && (dsQuery.Tables[0].Rows.Count > 0))
            {
                //Realiza o Preenchimento da Promotora
                pPromotoraRetorno = this.PreencherDataSetPromotora(dsQuery.Tables[0].Rows[0]);
            }

            return pPromotoraRetorno;
        }

        public Promotora ConsultarPromotora_CodExt(string pCodigoExterno)
        {
            Promotora pPromotoraRetorno = null;
            // The external code is sent exactly as given, with no trimming or padding, and the
            // same first-row, null-on-miss rule as the lookup by code applies.
            object[] vetorParametrosProcedure = { pCodigoExterno };
            DataSet dsQuery = AcessoTabelasIXTEREN.ObterRegistros(PROC_PROMOTORA_CONSULTA_CODEXT, ref vetorParametrosProcedure);

            if ((dsQuery.Tables.Count > 0) && (dsQuery.Tables[0].Rows.Count > 0))
            {
                //Realiza o Preenchimento da Promotora
                pPromotoraRetorno = this.PreencherDataSetPromotora(dsQuery.Tables[0].Rows[0]);
            }

            return pPromotoraRetorno;
        }

        /// <summary>
        /// Consulta da Descrição da Promotora
        /// </summary>
        /// <param name="pCodigoPromotora">Codigo da Promotora</param>
        /// <returns>Descrição da promotora</returns>
        public string ConsultarDescricaoPromotora(int pCodigoPromotora)
        {
            // The second slot is seeded with 80 spaces and acts as the output. After the call it
            // is read back as the description, and the DataSet the call returns is ignored.
            object[] vetorParametrosProcedure = { pCodigoPromotora, string.Empty.PadLeft(80, ' ') };
            AcessoTabelasIXTEREN.ObterRegistros(PROC_PROMOTORA_CONSULTA_DESCRICAO, ref vetorParametrosProcedure);

            return System.Convert.ToString(vetorParametrosProcedure[vetorParametrosProcedure.Length - 1]);
        }

        /// <summary>
        /// Consultar Promotora por CNPJ
        /// </summary>
        /// <param name="pCNPJ">CNPJ</param>        
        public Promotoras ConsultarPromotora_CNPJ(string pCNPJ)
        {
            // Every returned row is mapped. When there are no rows the result is null, not an
            // empty Promotoras, so callers must check for null before iterating.
            Promotoras pPromotoraRetorno = null;
            object[] vetorParametrosProcedure = { pCNPJ };
            DataSet dsQuery = AcessoTabelasIXTEREN.ObterRegistros(PROC_PROMOTORA_CONSULTA_CNPJ, ref vetorParametrosProcedure);

            if (dsQuery.Tables.Count > 0 && dsQuery.Tables[0].Rows.Count > 0)
            {
                //Realiza o Preenchimento da Promotora
                pPromotoraRetorno = new Promotoras();
                foreach (DataRow dr in dsQuery.Tables[0].Rows)
                {
                    pPromotoraRetorno.Add(this.PreencherDataSetPromotora(dr));

                }
            }
            return pPromotoraRetorno;
        }

        /// <summary>
        /// Consultar Promotora Relacionada com o Usuário
        /// </summary>
        /// <param name="pCodigoMatriz">Código da Matriz</param>
        /// <param name="pLoginUsuario">Login do usuário</param>
        public Promotoras ConsultarPromotora_Usuario(int pCodigoMatriz, string pLoginUsuario, TiposCartao.TipoSituacao pSituacao)
        {
            Promotoras pCollPromotoras = null;
            // The situation enum is converted to the procedure's value. As with the CNPJ lookup,
            // the result is null when the matrix and login yield no rows.
            object[] vetorParametrosProcedure = { pCodigoMatriz, pLoginUsuario, TiposCartao.ConverterTipoSituacao(pSituacao) };
            DataSet dsQuery = AcessoTabelasIXTEREN.ObterRegistros(PROC_PROMOTORA_CONSULTA_USUARIO, ref vetorParametrosProcedure);
            if (dsQuery.Tables.Count > 0 && dsQuery.Tables[0].Rows.Count > 0)
            {
                //Percorre os DataRows
                pCollPromotoras = new Promotoras();
                foreach (DataRow dr in dsQuery.Tables[0].Rows)
                {
                    //Realiza o Preenchimento das Promotoras
                    pCollPromotoras.Add(this.PreencherDataSetPromotora(dr));
                }
            }
            return pCollPromotoras;
        }

        /// <summary>
        /// Consultar Promotora por Código da Loja
        /// </summary>
        /// <param name="pCodigoLoja">Código da Loja</param>        
        public Promotora ConsultarPromotora_Loja(int pCodigoLoja)
        {
            // Only the first row is mapped if a store yields more than one.
            Promotora pPromotoraRetorno = null;
            object[] vetorParametrosProcedure = { pCodigoLoja };
            DataSet dsQuery = AcessoTabelasIXTEREN.ObterRegistros(PROC_PROMOTORA_CONSULTA_LOJA, ref vetorParametrosProcedure);

            if (dsQuery.Tables.Count > 0 && dsQuery.Tables[0].Rows.Count > 0)
            {
                //Realiza o Preenchimento da Promotora
                pPromotoraRetorno = this.PreencherDataSetPromotora(dsQuery.Tables[0].Rows[0]);
            }
            return pPromotoraRetorno;
        }

        #endregion

        #region Inclusão/Alteração

        /// <summary>
        /// Inclui Promotora
        /// </summary>
        /// <returns>Código da Promotora</returns>
        public int IncluirPromotora(Promotora pPromo)
        {
            string listaEmails = string.Empty;

            // Email must not be null, because Count is read directly. The check only skips the
            // loop when the list is empty.
            if (pPromo.Email.Count > 0)
            {
                foreach (string s in pPromo.Email)
                {
                    // Blank entries are dropped and each kept e-mail gets a trailing semicolon.
                    // For example, ["a@x", " ", "b@y"] becomes "a@x;b@y;", and an empty list gives
                    // an empty string.
                    if (!string.IsNullOrWhiteSpace(s))
                        listaEmails += s + ";";
                }
            }

            // The nested objects (MatrizPromotora, EnderecoComercial, both phones, Conta,
            // DadosCadastro) are dereferenced and must not be null. Booleans are sent as "S" or
            // "N". The final 0 is the output slot that receives the new promotora code.
            object[] vetorParametrosProcedure = { pPromo.MatrizPromotora.Codigo, pPromo.NomePromotora, pPromo.CNPJ, pPromo.NomeFantasia
                                                , pPromo.EnderecoComercial.CEP, pPromo.EnderecoComercial.Logradouro, pPromo.EnderecoComercial.Numero
                                                , pPromo.EnderecoComercial.Complemento, pPromo.EnderecoComercial.Bairro, pPromo.EnderecoComercial.Cidade
                                                , pPromo.EnderecoComercial.UF, pPromo.TelefoneComercial.DDD, pPromo.TelefoneComercial.NumeroTelefone
                                                , pPromo.TelefoneCelular.DDD, pPromo.TelefoneCelular.NumeroTelefone, listaEmails
                                                , (pPromo.AcessoSomenteConsultas ? "S" : "N"), (pPromo.PossuiConsultaInadimplencia ? "S" : "N")
                                                , pPromo.CodigoPlano, (pPromo.ControlaB1B2B3 ? "S" : "N"), (pPromo.ControlaDUT ? "S" : "N"), pPromo.DiasDUT
                                                , pPromo.ValorMeta, pPromo.CodigoBanco, pPromo.DadosCadastro.UsuarioInclusao, pPromo.GerenteResponsavel
                                                , (int)pPromo.Conta.TipoConta, pPromo.Conta.Banco, pPromo.Conta.Agencia, pPromo.Conta.ContaCorrente, pPromo.Conta.DVContaCorrente
                                                , pPromo.Conta.NomeConta, pPromo.Conta.CNPJConta, pPromo.UrlWebHook, pPromo.ApiKeyWebHook,
                                                 pPromo.UrlWebHook2, pPromo.ApiKeyWebHook2, (pPromo.PermiteVisualizarDocumentosInternos ? "S" : "N"), 0};
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_PROMOTORA_INCLUIR, ref vetorParametrosProcedure);

            // Reads the new code from the last slot. Adding a parameter after that slot would make
            // this read return the wrong value.
            return System.Convert.ToInt32(vetorParametrosProcedure[vetorParametrosProcedure.Length - 1]);
        }

        /// <summary>
        /// Altera Promotora
        /// </summary>
        public void AlterarPromotora(Promotora pPromo)
        {
            string listaEmails = string.Empty;

            if (pPromo.Email.Count > 0)
            {
                foreach (string s in pPromo.Email)
                {
                    if (!string.IsNullOrWhiteSpace(s))
                        listaEmails += s + ";";
                }
            }

            // Differs from the insert array in four ways: the promotora's Codigo comes first,
            // CodigoPlano is not sent, UsuarioAlteracao replaces UsuarioInclusao, and there is no
            // output slot.
            object[] vetorParametrosProcedure = { pPromo.Codigo, pPromo.MatrizPromotora.Codigo, pPromo.NomePromotora, pPromo.CNPJ, pPromo.NomeFantasia, pPromo.EnderecoComercial.CEP
                                                , pPromo.EnderecoComercial.Logradouro, pPromo.EnderecoComercial.Numero
                                                , pPromo.EnderecoComercial.Complemento, pPromo.EnderecoComercial.Bairro, pPromo.EnderecoComercial.Cidade
                                                , pPromo.EnderecoComercial.UF, pPromo.TelefoneComercial.DDD, pPromo.TelefoneComercial.NumeroTelefone
                                                , pPromo.TelefoneCelular.DDD, pPromo.TelefoneCelular.NumeroTelefone, listaEmails
                                                , (pPromo.AcessoSomenteConsultas ? "S" : "N"), (pPromo.PossuiConsultaInadimplencia ? "S" : "N")
                                                , (pPromo.ControlaB1B2B3 ? "S" : "N"), (pPromo.ControlaDUT ? "S" : "N"), pPromo.DiasDUT
                                                , pPromo.ValorMeta, pPromo.CodigoBanco, pPromo.DadosCadastro.UsuarioAlteracao, pPromo.GerenteResponsavel
                                                , (int)pPromo.Conta.TipoConta, pPromo.Conta.Banco, pPromo.Conta.Agencia, pPromo.Conta.ContaCorrente, pPromo.Conta.DVContaCorrente
                                                , pPromo.Conta.NomeConta, pPromo.Conta.CNPJConta, pPromo.UrlWebHook, pPromo.ApiKeyWebHook, pPromo.UrlWebHook2, pPromo.ApiKeyWebHook2
                                                , (pPromo.PermiteVisualizarDocumentosInternos ? "S" : "N")};
            // Nothing is read back, so this method gives no signal about whether a row was
            // changed.
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_PROMOTORA_ALTERAR, ref vetorParametrosProcedure);
        }

        /// <summary>
        /// Inclusao de observacao na promotora
        /// </summary>
        /// <param name="pCodigoPromotora"></param>
        /// <param name="pObservacao"></param>
        /// <param name="pSituacao"></param>
        /// <param name="pUsuarioCadastro"></param>
        public void IncluirObservacaoPromotora(int pCodigoPromotora, string pObservacao, TiposAcesso.TipoSituacao pSituacao, int pUsuarioCadastro)
        {
            TratarValoresNulos(new object[] { pCodigoPromotora, pObservacao, TiposAcesso.ConverterTipoSituacao(pSituacao), pUsuarioCadastro });

            object[] vetorParametrosProcedure;
            // This overload names each parameter with its DbType and direction. The three arrays
            // and the value array are matched by position, so all four must keep the same length
            // and order.
            string[] parametros = { "@CODPROM", "@OBS", "@USUCAD", "@OBSACAO", "@DATAEHORA" };

            DbType[] vetorTipo = { DbType.Int32, DbType.String, DbType.Int32, DbType.String, DbType.DateTime };

            ParameterDirection[] paramDirection = { ParameterDirection.Input, ParameterDirection.Input, ParameterDirection.Input, ParameterDirection.Input, ParameterDirection.Input };

            // The user comes before the situation here, which is the reverse of the method's
            // argument order. The timestamp is the local time of the machine running this code at
            // the moment of the call.
            vetorParametrosProcedure = new object[] { pCodigoPromotora, pObservacao, pUsuarioCadastro, TiposAcesso.ConverterTipoSituacao(pSituacao), System.DateTime.Now };

            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_PROMOTORA_OBSERVACAO_INCLUIR, parametros, ref vetorParametrosProcedure, vetorTipo, paramDirection);
        }

        /// <summary>
        /// Consulta observacao da promotora
        /// </summary>
        /// <param name="pCodigoPromotora"></param>
        /// <param name="pCodigoUsuario"></param>
        /// <returns></returns>
        public PromotoraObservacoes ConsultarObservacaoPromotora(int pCodigoPromotora, int pCodigoUsuario)
        {
            // Always returns a collection, which is empty when no rows come back. Both the
            // promotora code and the user code are passed to the procedure.
            PromotoraObservacoes pPromotoraObservacoes = new PromotoraObservacoes();

            object[] vetorParametrosProcedure = { pCodigoPromotora, pCodigoUsuario };

            //Atribui o DataSet a consulta Realizada no Banco 
            DataSet dsQuery = AcessoTabelasIXTEREN.ObterRegistros(PROC_PROMOTORA_OBSERVACAO_CONSULTAR, ref vetorParametrosProcedure);

            //Percorre os dados passados
            foreach (DataRow dr in dsQuery.Tables[0].Rows)
            {
                pPromotoraObservacoes.Add(this.PreencherDataSetPromotoraObservacao(dr));
            }

            return pPromotoraObservacoes;
        }

        /// <summary>
        /// Maps one observation row. USLOGIN is read from the same row as the OB columns, so the
        /// procedure must return the user's login together with each observation.
        /// </summary>
        private PromotoraObservacao PreencherDataSetPromotoraObservacao(DataRow dr)
        {
            PromotoraObservacao promotoraObservacao = new PromotoraObservacao();

            promotoraObservacao.CodigoPromotora = Convert.ToInt32(dr["OBCODPROM"]);
            promotoraObservacao.Sequencial = Convert.ToInt32(dr["OBNRSEQ"]);
            promotoraObservacao.Observacao = Convert.ToString(dr["OBOBS"]);
            //Data de cadastro da obsevação
            promotoraObservacao.DataObservacao = Convert.ToDateTime(dr["OBDTCAD"]);
            //Usuario que cadastrou a obs
            promotoraObservacao.CodigoUsuario = Convert.ToInt32(dr["OBUSUCAD"]);
            //Ação registrada com a observação
            promotoraObservacao.Acao = Convert.ToString(dr["OBACAO"]);
            //Nome do usuario que cadastrou a observação
            promotoraObservacao.LoginUsuario = Convert.ToString(dr["USLOGIN"]);

            return promotoraObservacao;
        }

        #endregion

        #region Alteração de Status

        /// <summary>
        /// Alterar Status da Promotora
        /// </summary>
        /// <param name="pCodigoPromotora">Código da Promotora</param>
        /// <param name="pStatus">Status da Promotora</param>
        public void AlterarStatus(int pCodigoPromotora, TiposCartao.TipoSituacao pStatus)
        {
            // Only the converted situation value is written, and no result is read back.
            object[] vetorParametrosProcedure = { pCodigoPromotora, TiposCartao.ConverterTipoSituacao(pStatus) };
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_PROMOTORA_ALTERARSTATUS, ref vetorParametrosProcedure);
        }

        #endregion

        #region Lista Paginada

        /// <summary>
        /// Lista Promotora Paginadas
        /// </summary>
        /// <param name="pLoginUsuario">Login do Usuário</param>
        /// <param name="pCodigo">Código da Promotora</param>
        /// <param name="pFiltroNome">Filtro do nome</param>
        /// <param name="pFiltroCidade">Filtro da Cidade</param>
        /// <param name="pCodigoMatriz">Código da Matriz</param>
        /// <param name="pFiltroCNPJ">Filtro do CNPJ</param>
        /// <param name="pNomeFantasia">Filtro do Nome Fantasia</param>
        /// <param name="pStatus">Status da Promotora</param>
        /// <param name="pStartRow">Linha Inicial</param>
        /// <param name="pMaxRows">Quantidade máxima de linhas</param>
        /// <returns>Coleção de Promotoras</returns>
        public Promotoras ConsultarPromotora_ListaPaginada(string pLoginUsuario, int pCodigo, string pFiltroNome, string pFiltroCidade,
                                                                                    string pCodigoMatriz, string pFiltroCNPJ, string pNomeFantasia, string pStatus,
                                                                                    int pStartRow, int pMaxRows)
        {
            // The ninth slot, "N", asks the shared procedure for rows.
            // ConsultarPromotora_QtdListaPaginada sends "S" to the same procedure to get the total
            // count instead. The trailing 0 is not read in this mode. An empty page returns null,
            // not an empty collection.
            Promotoras pPromotorasRetorno = null;
            object[] vetorParametrosProcedure = { pLoginUsuario, pCodigo, pFiltroNome, pFiltroCidade, pCodigoMatriz, pFiltroCNPJ, pNomeFantasia, pStatus,
                                                 "N", pStartRow, pMaxRows, 0};

            DataSet dsQuery = AcessoTabelasIXTEREN.ObterRegistros(PROC_PROMOTORA_CONSULTA_PAGINADA_USUARIO, ref vetorParametrosProcedure);
            if (dsQuery.Tables.Count > 0 && dsQuery.Tables[0].Rows.Count > 0)
            {
                pPromotorasRetorno = new Promotoras();
                foreach (DataRow dr in dsQuery.Tables[0].Rows)
                {
                    pPromotorasRetorno.Add(this.PreencherDataSetPromotora(dr));
                }
            }
            return pPromotorasRetorno;
        }

        #endregion

        #region GetDatasetToCSV

        /// <summary>
        /// Pega um DataSet para a exportação de csv
        /// </summary>
        public DataSet GetDataSetToCSV(string pLoginUsuario)
        {
            // Returns the procedure's DataSet unchanged, with no mapping through
            // PreencherDataSetPromotora.
            object[] vetorParametrosProcedure = { pLoginUsuario};
            return AcessoTabelasIXTEREN.ObterRegistros(PROC_PROMOTORA_DATASET_CSV, ref vetorParametrosProcedure);
        }

        #endregion

        #region Quantidade na Lista Paginada

        /// <summary>
        ///Busca a Quantidade de registros de promotoras no Banco
        /// </summary>
        /// <param name="pLoginUsuario">Login do Usuário</param>
        /// <param name="pCodigo">Código da Promotora</param>
        /// <param name="pFiltroNome">Filtro do nome</param>
        /// <param name="pFiltroCidade">Filtro da Cidade</param>
        /// <param name="pCodigoMatriz">Código da Matriz</param>
        /// <param name="pFiltroCNPJ">Filtro do CNPJ</param>
        /// <param name="pNomeFantasia">Filtro do Nome Fantasia</param>
        /// <param name="pStatus">Status da Promotora</param>
        /// <returns>Quantidade de registros</returns>
        public int ConsultarPromotora_QtdListaPaginada(string pLoginUsuario, int pCodigo, string pFiltroNome, string pFiltroCidade,
                                                                                    string pCodigoMatriz, string pFiltroCNPJ, string pNomeFantasia, string pStatus)
        {
            // Uses the same filters and procedure as the paged list, but with "S" in the ninth
            // slot and zeros for start row and page size. The count is read from the final slot.
            // Passing the same filter values to both methods keeps the total in line with the
            // pages.
            object[] vetorParametrosProcedure = { pLoginUsuario, pCodigo, pFiltroNome, pFiltroCidade, pCodigoMatriz, pFiltroCNPJ, pNomeFantasia, pStatus,
                                                 "S", 0, 0, 0};
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_PROMOTORA_CONSULTA_PAGINADA_USUARIO, ref vetorParametrosProcedure);
            return System.Convert.ToInt32(vetorParametrosProcedure[vetorParametrosProcedure.Length - 1]);
        }

        #endregion 

        #region Preenchimento do Objeto

        /// <summary>
        /// Preenche a Instância das Promotoras
        /// </summary>
        /// <param name="dr">Promotora</param>
        /// <returns>Instância da Promotora</returns>
        private Promotora PreencherDataSetPromotora(DataRow dr)
        {
            // Maps one promotora row. Columns read directly must exist in every result set that
            // reaches this method. The bank account, webhook and document-visibility columns are
            // copied only when ExisteCampo finds them; otherwise those properties keep the values
            // set by new Promotora().
            Promotora pPromoRetorno = new Promotora();
            pPromoRetorno.MatrizPromotora.Codigo = Caracter.StrZ(Convert.ToString(dr["PRCODMAT"]), 6);
            pPromoRetorno.Codigo = Caracter.StrZ(Convert.ToString(dr["PRCODPROM"]), 6);
            pPromoRetorno.NomePromotora = Convert.ToString(dr["PRNOMEPROM"]);
            pPromoRetorno.CNPJ = Convert.ToString(dr["PRCNPJ"]);
            pPromoRetorno.NomeFantasia = Convert.ToString(dr["PRNMFANT"]);

            //Endereço Comercial da Promotora
            pPromoRetorno.EnderecoComercial.CEP = Convert.ToString(dr["PRCEPCOM"]);
            pPromoRetorno.EnderecoComercial.Logradouro = Convert.ToString(dr["PRENDCOM"]);
            pPromoRetorno.EnderecoComercial.Numero = Convert.ToString(dr["PRNRENDCOM"]);
            pPromoRetorno.EnderecoComercial.Complemento = Convert.ToString(dr["PRCMPLTOCOM"]);
            pPromoRetorno.EnderecoComercial.Bairro = Convert.ToString(dr["PRBAICOM"]);
            pPromoRetorno.EnderecoComercial.Cidade = Convert.ToString(dr["PRCIDCOM"]);
            pPromoRetorno.EnderecoComercial.UF = Convert.ToString(dr["PRUFCOM"]);

            //Telefone Comercial da Promotora
            pPromoRetorno.TelefoneComercial.DDD = Convert.ToString(dr["PRDDDCOM"]);
            pPromoRetorno.TelefoneComercial.NumeroTelefone = Convert.ToString(dr["PRFONECOM"]);

            //Telefone Celular da Promotora
            pPromoRetorno.TelefoneCelular.DDD = Convert.ToString(dr["PRDDDCEL"]);
            pPromoRetorno.TelefoneCelular.NumeroTelefone = Convert.ToString(dr["PRFONECEL"]);

            // Splitting on ';' keeps the empty entry after the trailing separator that insert and
            // update write. For example, "a@x;b@y;" yields three items, the last one empty, and
            // the next save drops it again as blank.
            string[] emails = Convert.ToString(dr["PREMAIL"]).Split(';');
     
            pPromoRetorno.Email =  emails.ToList(); 
            
            //Retorna o Status da Promotora            
            pPromoRetorno.Ativo = Convert.ToString(dr["PRATIVO"]) == Constantes.CondicaoSim;

            pPromoRetorno.AcessoSomenteConsultas = Convert.ToString(dr["PRACECNS"]) == Constantes.CondicaoSim;

            pPromoRetorno.PossuiConsultaInadimplencia = Convert.ToString(dr["PRCNSINAD"]) == Constantes.CondicaoSim;

            pPromoRetorno.CodigoPlano = Convert.ToInt32(dr["PRCODPLANO"]);

            pPromoRetorno.ControlaB1B2B3 = Convert.ToString(dr["PRCTRLPARC"]) == Constantes.CondicaoSim;
            pPromoRetorno.ControlaDUT = Convert.ToString(dr["PRCTRLDUT"]) == Constantes.CondicaoSim;
            pPromoRetorno.DiasDUT = Convert.ToInt32(dr["PRDIASDUT"]);
            pPromoRetorno.ValorMeta = Convert.ToDouble(dr["PRVLRMETA"]);
            pPromoRetorno.CodigoBanco = Convert.ToString(dr["PRCODEXT"]);


            pPromoRetorno.GerenteResponsavel = Convert.ToString(dr["PRGERENTERESP"]);

            //Retorna dados de cadastro da Promotora
            pPromoRetorno.DadosCadastro.DataDeCadastro = Convert.ToDateTime(dr["PRDTCAD"]);
            pPromoRetorno.DadosCadastro.UsuarioInclusao = Convert.ToString(dr["PRUSUCAD"]);
            pPromoRetorno.DadosCadastro.DataDeAlteracao = Convert.ToDateTime(dr["PRDTALT"]);
            pPromoRetorno.DadosCadastro.UsuarioAlteracao = Convert.ToString(dr["PRUSUALT"]);

            // The stored number is cast straight to TipoContaBancaria, which matches the (int)
            // cast that insert and update send.
            pPromoRetorno.Conta.TipoConta = (TipoContaBancaria)Convert.ToInt32(dr["PRTPCONTA"]);

            if (dr.ExisteCampo("PRBANCOCC"))
            {
                pPromoRetorno.Conta.Banco = Convert.ToString(dr.FieldToString("PRBANCOCC"));
            }

            if (dr.ExisteCampo("PRAGENCIACC"))
            {
                pPromoRetorno.Conta.Agencia = Convert.ToString(dr.FieldToString("PRAGENCIACC"));
            }

            if (dr.ExisteCampo("PRCONTACC"))
            {
                pPromoRetorno.Conta.ContaCorrente = Convert.ToString(dr.FieldToString("PRCONTACC"));
            }

            if (dr.ExisteCampo("PRDVCONTACC"))
            {
                pPromoRetorno.Conta.DVContaCorrente = Convert.ToString(dr.FieldToString("PRDVCONTACC"));
            }

            if (dr.ExisteCampo("PRNOMECONTA"))
            {
                pPromoRetorno.Conta.NomeConta = Convert.ToString(dr.FieldToString("PRNOMECONTA"));
            }

            if (dr.ExisteCampo("PRCNPJCONTA"))
            {
                pPromoRetorno.Conta.CNPJConta = Convert.ToString(dr.FieldToString("PRCNPJCONTA"));
            }
            if (dr.ExisteCampo("PRURLWEBHOOK"))
            {
                pPromoRetorno.UrlWebHook = Convert.ToString(dr.FieldToString("PRURLWEBHOOK"));
            }
            if (dr.ExisteCampo("PRAPIKEY"))
            {
                pPromoRetorno.ApiKeyWebHook = Convert.ToString(dr.FieldToString("PRAPIKEY"));
            }
            if (dr.ExisteCampo("PRURLWEBHOOK2"))
            {
                pPromoRetorno.UrlWebHook2 = Convert.ToString(dr.FieldToString("PRURLWEBHOOK2"));
            }
            if (dr.ExisteCampo("PRAPIKEY2"))
            {
                pPromoRetorno.ApiKeyWebHook2 = Convert.ToString(dr.FieldToString("PRAPIKEY2"));
            }

            if (dr.ExisteCampo("PRVISDOCINT"))
            {
                // When the column is present, the flag is true only for Constantes.CondicaoSim.
                pPromoRetorno.PermiteVisualizarDocumentosInternos = Convert.ToString(dr.FieldToString("PRVISDOCINT")) == Constantes.CondicaoSim;
            }

            return pPromoRetorno;
        }

        #endregion

        #region ConsultarListaPromotoras

        /// <summary>
        /// Consulta da lista de Promotoras
        /// </summary>
        /// <returns>Coleção de Promotoras</returns>
        public CmssPromotoras ConsultarListaPromotoras()
        {
            // Always queries active promotoras only, and returns an empty collection rather than
            // null when none exist. Each row fills only the code, name and CNPJ of the lighter
            // CmssPromotora.
            CmssPromotoras pCollCmssPromotoras = new CmssPromotoras();

            // Passagem dos parametros da consulta
            object[] vetorParametrosProcedure = { TiposCartao.ConverterTipoSituacao(TiposCartao.TipoSituacao.Ativo) };

            DataSet dsQuery = AcessoTabelasIXTEREN.ObterRegistros(PROC_PROMOTORA_CONSULTA_LISTA, ref vetorParametrosProcedure);

            //Preenche a coleção com as promotoras retornadas
            if (dsQuery.Tables.Count > 0 && dsQuery.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow dr in dsQuery.Tables[0].Rows)
                {
                    pCollCmssPromotoras.Add(new CmssPromotora
                    {
                        CodigoPromotora = Convert.ToInt32(dr["PRCODPROM"]),
                        NomePromotora = Convert.ToString(dr["PRNOMEPROM"]),
                        CNPJ = Convert.ToString(dr["PRCNPJ"])
                    });
                }
            }

            return pCollCmssPromotoras;
        }

        #endregion

        #region Promotoras x Tabelas Financeiras

        /// <summary>
        /// Exclui promotoras da tabela financeira
        /// </summary>
        public void ExcluirTabFin(int pCodigoPromotora, int pCodigoTabFin, int pIdTrans)
        {
            // The procedure takes the table code before the promotora code, which is the reverse
            // of the method's parameter order, and pIdTrans comes last.
            object[] vetorParametrosProcedure = { pCodigoTabFin, pCodigoPromotora, pIdTrans};
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_TABFIN_PROMOTORAS_EXCLUIR_PROMOTORAS, ref vetorParametrosProcedure);
        }

        /// <summary>
        /// Inclui promotoras na tabela financeira
        /// </summary>
        public void IncluirTabFin(int pCodigoPromotora, int pIDTabela)
        {
            // Uses the same reversed order as the exclusion, with the local time of the call as
            // the third value.
            object[] vetorParametrosProcedure = { pIDTabela, pCodigoPromotora, System.DateTime.Now};
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_TABFIN_PROMOTORAS_INCLUIR, ref vetorParametrosProcedure);
        }

        #endregion

        #endregion
    }
}
