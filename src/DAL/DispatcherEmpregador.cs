/*
 * Maps employer records and their related data between domain objects and stored procedures. Each
 * operation builds a positional object array whose order must match the procedure's parameters,
 * then passes it to AcessoTabelasIXTEREN. ExecutarRequisicao is used when only the array matters,
 * and ObterRegistros when a DataSet comes back. Writes store the main employer row first and then
 * use its code to replace or add age limits, consignment data and intermediary data. Reads rebuild
 * an employer from one row, and the full lookup adds further calls for age limits, card settings,
 * consignment data and intermediary data. Promotora and sindicato link tables are handled by
 * separate add, delete and list methods.
 */
using IXTEREN.Cartao.DML;
using IXTEREN.Padrao.Interfaces;
using IXTEREN.Padrao.Tipos;
using IXTEREN.Util;
using IXTEREN.Util.DAL;
using IXTEREN.Util.DML;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace IXTEREN.Cartao.DAL
{
    /// <summary>
    /// Declares no fields of its own besides the procedure-name constants, so each call builds its
    /// own parameter array and shares no state with other calls. The parameter arrays are
    /// positional: inserting, removing or reordering an element shifts every later value into the
    /// wrong procedure parameter without any compile-time error.
    /// </summary>
    internal class DispatcherEmpregador : DispatcherBaseJD, IExtrairDadosCSV, IDispatcherEmpregador
    {
        /// <summary>
        /// Procedure para estabelecer o "Incluir empregador"
        /// </summary>
        private const string PROC_EMPREGADOR_INCLUIR = "IXTEREN_SP_EMPREGADOR_INCLUIR_V25";

        /// <summary>
        /// Used only by IncluirEmpregadorCartao, which sends eight values in a fixed order
        /// beginning with the employer code.
        /// </summary>
        private const string PROC_EMPREGADOR_CARTAO_INCLUIR = "IXTEREN_SP_EMPREGADOR_CARTAO_INCLUIR_V2";

        /// <summary>
        /// Procedure para estabelecer o "Alterar empregador"
        /// </summary>
        private const string PROC_EMPREGADOR_ALTERAR = "IXTEREN_SP_EMPREGADOR_ALTERAR_V24";

        /// <summary>
        /// Procedure para estabelecer o "Alterar empregador codigo externo"
        /// </summary>
        private const string PROC_EMPREGADOR_ALTERAR_CODEXT = "IXTEREN_SP_EMPREGADOR_ALTERAR_CODEXT_V1";

        /// <summary>
        /// Procedure para estabelecer o "Consultar empregador paginado"
        /// </summary>
        private const string PROC_EMPREGADOR_CONSULTA_PAGINADA = "IXTEREN_SP_EMPREGADORCONSULTA_PAG_V18";

        /// <summary>
        /// Procedure para estabelecer o "Consultar empregador"
        /// </summary>
        private const string PROC_EMPREGADOR_CONSULTA = "IXTEREN_SP_EMPREGADOR_CONSULTA_V20";

        /// <summary>
        /// Procedure para estabelecer o "Consultar empregador COD Externo"
        /// </summary>
        private const string PROC_EMPREGADOR_CONSULTA_CODEXT = "IXTEREN_SP_EMPREGADOR_CONSULTA_CODEXT_V16";

        /// <summary>
        /// Procedure para estabelecer o "Consultar empregador descrição"
        /// </summary>
        private const string PROC_EMPREGADOR_CONSULTA_DESCRICAO = "IXTEREN_SP_EMPREGADOR_CONSULTA_DESCRICAO";

        /// <summary>
        /// Read by the private ConsultarEmpregadorCartao. Only the first row of the first table is
        /// mapped.
        /// </summary>
        private const string PROC_EMPREGADOR_CARTAO_CONSULTA = "IXTEREN_SP_EMPREGADOR_CARTAO_CONSULTA_V2";

        /// <summary>
        /// Procedure para estabelecer o "Alterar status"
        /// </summary>
        private const string PROC_EMPREGADOR_ALTERARSTATUS = "IXTEREN_SP_EMPREGADOR_ALTERAR_V4STATUS";

        /// <summary>
        /// Procedure para estabelecer "Consultar empregador por login usuario"
        /// </summary>
        private const string PROC_EMPREGADOR_LISTA = "IXTEREN_SP_EMPREGADOR_LISTA_V18";

        /// <summary>
        /// Procedure para estabelecer o "Dataset de exportação de empregador".
        /// </summary>
        private const string PROC_EMPREGADOR_RELATORIO = "IXTEREN_SP_EMPREGADOR_RELATORIO_V2";

        /// <summary>
        /// Procedure para estabelecer "Consultar empregador por login usuario com nome do empregador"
        /// </summary>
        private const string PROC_EMPREGADOR_LISTA_POR_NOME = "IXTEREN_SP_EMPREGADOR_LISTA_POR_NOME_V3";

        /// <summary>
        /// Procedure para estabelecer "Consultar limite do empregador"
        /// </summary>
        private const string PROC_EMPREGADOR_CONSULTA_LIMITE_SALDO = "IXTEREN_SP_EMPREGADOR_CONSULTA_LIMITE_SALDO_V3";

        /// <summary>
        /// procedimento que retorna o conjunto de tabelas para extração de empregador.
        /// </summary>
        private const string PROC_EMPREGADOR_DATASET_CSV = "IXTEREN_SP_EMPREGADOR_DATASET_CSV_V4";

        /// <summary>
        /// Procedure para estabelecer o "Incluir Promotora Empregador"
        /// </summary>
        private const string PROC_PROMOTORAEMPREGADOR_INCLUIR = "IXTEREN_SP_PROMOTORAEMPREGADOR_INCLUIR";

        /// <summary>
        /// Deleta todos os empregadores de determinada promotora
        /// </summary>
        private const string PROC_PROMOTORAEMPREGADOR_EXCLUIR_PROMOTORA = "IXTEREN_SP_PROMOTORAEMPREGADOR_EXCLUIR_PROMOTORA_V2";

        /// <summary>
        /// Deleta todos as promotoras de determinados empregador
        /// </summary>
        private const string PROC_PROMOTORAEMPREGADOR_EXCLUIR_EMPREGADOR = "IXTEREN_SP_PROMOTORAEMPREGADOR_EXCLUIR_EMPREGADOR_V2";

        /// <summary>
        /// Procedure para estabelecer o "EmpregadorPromotoras consultar por usuario"
        /// </summary>
        private const string PROC_PROMOTORAEMPREGADOR_CONSULTA_USUARIO = "IXTEREN_SP_PROMOTORAEMPREGADOR_CONSULTA_USUARIO_V2";

        /// <summary>
        /// Procedure para estabelecer o "EmpregadorPromotoras consultar"
        /// </summary>
        private const string PROC_PROMOTORAEMPREGADOR_VALIDAR = "IXTEREN_SP_PROMOTORAEMPREGADOR_VALIDAR";

        /// <summary>
        /// Procedure para estabelecer o "EmpregadorPromotoras consultar lista"
        /// </summary>
        private const string PROC_PROMOTORAEMPREGADOR_LISTA = "IXTEREN_SP_PROMOTORAEMPREGADOR_LISTA_V3";
        /// <summary>
        /// Procedure para estabelecer o "EmpregadorPromotoras consultar lista por nome do empregador ou promotora"
        /// </summary>
        private const string PROC_PROMOTORAEMPREGADOR_POR_NOME = "IXTEREN_SP_PROMOTORAEMPREGADOR_POR_NOME_V1";
        /// <summary>
        /// Procedure para estabelecer o "EMPREGADOR IDADE incluir"
        /// </summary>
        private const string PROC_EMPREGADOR_IDADE_INCLUIR = "IXTEREN_SP_EMPREGADOR_IDADE_INCLUIR";
        /// <summary>
        /// Takes only the employer code. AlterarEmpregador runs it before re-inserting the age
        /// limits, so the stored list is replaced rather than appended to.
        /// </summary>
        private const string PROC_EMPREGADOR_IDADE_EXCLUIR = "IXTEREN_SP_EMPREGADOR_IDADE_EXCLUIR";
        /// <summary>
        /// Procedure para estabelecer o "Incluir Sindicato Empregador"
        /// </summary>
        private const string PROC_SINDICATOEMPREGADOR_INCLUIR = "IXTEREN_SP_SINDICATOEMPREGADOR_INCLUIR";
        /// <summary>
        /// Procedure para estabelecer o "EmpregadorSindicatos consultar lista"
        /// </summary>
        private const string PROC_SINDICATOEMPREGADOR_LISTA = "IXTEREN_SP_SINDICATOEMPREGADOR_LISTA";
        /// <summary>
        /// Deleta empregadores de determinado sindicato
        /// </summary>
        private const string PROC_SINDICATOEMPREGADOR_EXCLUIR_SINDICATO = "IXTEREN_SP_SINDICATOEMPREGADOR_EXCLUIR_SINDICATO";
        /// <summary>
        /// Deleta todos os sindicatos de determinado empregador
        /// </summary>
        private const string PROC_SINDICATOEMPREGADOR_EXCLUIR_EMPREGADOR = "IXTEREN_SP_SINDICATOEMPREGADOR_EXCLUIR_EMPREGADOR";

        #region Dados NeoConsig
        /// <summary>
        /// Procedure para incluir os dados do empregador referente a neoconsig.
        /// </summary>
        private const string PROC_EMPREGADOR_DADOS_NEOCONSIG_INCLUIR = "IXTEREN_SP_EMPREGADOR_DADOS_NEOCONSIG_INCLUIR_V1";
        /// <summary>
        /// Procedure para excluir os dados do empregador referente a neoconsig.
        /// </summary>
        private const string PROC_EMPREGADOR_DADOS_NEOCONSIG_EXCLUIR = "IXTEREN_SP_EMPREGADOR_DADOS_NEOCONSIG_EXCLUIR_V1";
        /// <summary>
        /// Procedure para obter os dados do empregador referente a neoconsig.
        /// </summary>
        private const string PROC_EMPREGADOR_DADOS_NEOCONSIG_CONSULTAR = "IXTEREN_SP_EMPREGADOR_DADOS_NEOCONSIG_CONSULTAR_V1";
        #endregion Dados NeoConsig

        #region Dados de Consignação
        /// <summary>
        /// Procedure para incluir dados de consignação do empregador.
        /// </summary>
        private const string PROC_EMPREGADOR_DADOS_CONSIGNACAO_INCLUIR = "IXTEREN_SP_EMPREGADOR_DADOS_CONSIGNACAO_INCLUIR_V1";
        /// <summary>
        /// Procedure para excluir os dados de consignação do empregador.
        /// </summary>
        private const string PROC_EMPREGADOR_DADOS_CONSIGNACAO_EXCLUIR = "IXTEREN_SP_EMPREGADOR_DADOS_CONSIGNACAO_EXCLUIR_V1";
        /// <summary>
        /// Procedure para obter os dados de consignação do empregador.
        /// </summary>
        private const string PROC_EMPREGADOR_DADOS_CONSIGNACAO_CONSULTAR = "IXTEREN_SP_EMPREGADOR_DADOS_CONSIGNACAO_CONSULTAR_V1";
        #endregion Dados de Consignação

        #region Dados do Intermediador
        /// <summary>
        /// Procedure para incluir os dados do intermediador do empregador.
        /// </summary>
        private const string PROC_EMPREGADOR_DADOS_INTERMEDIADOR_INCLUIR = "IXTEREN_SP_EMPREGADOR_DADOS_INTERMEDIADOR_INCLUIR_V2";
        /// <summary>
        /// Procedure para consultar os dados do intermediador com base nos dados do empregador.
        /// </summary>
        private const string PROC_EMPREGADOR_DADOS_INTERMEDIADOR_CONSULTAR = "IXTEREN_SP_EMPREGADOR_DADOS_INTERMEDIADOR_CONSULTAR_V2";
        #endregion Dados do Intermediador

        /// <summary>
        /// Inclui um novo empregador.
        /// </summary>
        public int IncluirEmpregador(Empregador pEmpr, int pUsuario)
        {
            // The order here differs from AlterarEmpregador: CodigoExterno comes before
            // PossuiMargemExclusiva, and there is no leading code. Booleans are sent as "S"/"N",
            // and a CodigoGerenteComercial of 0 is sent as DBNull. The enum-like fields go through
            // the TiposCartao converters, and TipoConsignataria is cast to byte. The trailing 0 is
            // the output slot.
            object[] param = new object[]
            {
                TiposCartao.ConverterLayoutConsignacao(pEmpr.LayoutConsig),
                pEmpr.NomeEmpregador,
                pEmpr.ValorMinimoParcela,
                pEmpr.ValorMinimoSaque,
                pEmpr.DiaCorte,
                pEmpr.DiaVencimento,
                pEmpr.FaixaDeCarencia,
                pEmpr.PossuiConsultaMargem ? "S" : "N",
                pEmpr.PossuiReservaMargem ? "S" : "N",
                pEmpr.TamanhoMatricula,
                pEmpr.CodigoExterno,
                pEmpr.PossuiMargemExclusiva ? "S" : "N",
                pEmpr.UtilizarPoliticaDeIdadeDoProduto ? "S" : "N",
                pEmpr.CodigoConvenio,
                pEmpr.CNPJ,
                TiposCartao.ConverterTipoAverbacaoEmpregador(pEmpr.TipoAverbacaoEmpregador),
                pEmpr.TipoDiaVencimento,
                pEmpr.DiaRepasse,
                pEmpr.QuantidadeDeContratos,
                TiposCartao.ConverterTipoQuantidadeDeOperacoes(pEmpr.TipoDeQuantidadeDeOperacoes),
                pEmpr.ProcessadoraMargem,
                pEmpr.CodigoVerba,
                pEmpr.CodigoServico,
                pEmpr.CodigoCliente,
                pEmpr.CodigoExtra,
                pEmpr.ParametroExtra,
                pEmpr.CompletarMatricula ? "S" : "N",
                pUsuario,
                pEmpr.QuantidadeDeServidores,
                pEmpr.ValorNotificacaoLimite,
                pEmpr.ValorLimite,
                pEmpr.DataVencimentoLimite,
                pEmpr.CalculoManual ? "S" : "N",
                pEmpr.CodigoConvenioCip,
                Convert.ToInt32( TiposCartao.ConverterTipoCalculoConvenio( pEmpr.TipoCalculoConvenio) ),
                pEmpr.UsuarioGestora,
                pEmpr.SenhaGestora,
                pEmpr.PossuiRemessaConsignacao,
                pEmpr.CodigoGerenteComercial == 0 ? (object)DBNull.Value : pEmpr.CodigoGerenteComercial,
                pEmpr.Capag,
                pEmpr.Rubrica,
                pEmpr.Cidade,
                pEmpr.UF,
                (byte) pEmpr.TipoConsignataria,
                0
            };

            // The array is passed by ref, so the call can write values back into it. The next line
            // depends on that.
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_EMPREGADOR_INCLUIR, ref param);
            // Reads the output slot back as the new employer's code. For example, if the procedure
            // writes 57 there, codigo is 57, and every child row below is keyed to 57.
            int codigo = Convert.ToInt32(param[param.Length - 1]);

            // A null LimitesIdade skips the age-limit inserts. An empty list also makes no calls.
            if (pEmpr.LimitesIdade != null)
            {
                foreach( ProdutoIdade item in pEmpr.LimitesIdade)
                {
                    // Each age limit is one procedure call with four values: the new code, the
                    // maximum age, the RMC factor and the maximum operation value.
                    param = new object[]
                    {
                    codigo,
                    item.IdadeMaxima,
                    item.FatorRMC,
                    item.ValorMaximoOperacao
                    };
                    // The array is rebuilt for each item, so the larger array from the employer
                    // insert is never reused here.
                    AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_EMPREGADOR_IDADE_INCLUIR, ref param);
                }
            }

            // Clears any consignment rows already stored under this code before writing the new
            // list, the same delete-then-insert pattern AlterarEmpregador uses.
            ExcluirDadosConsignacao(codigo);
            // Returns without any call when DadosConsignacao is null or empty. The employer then
            // has no consignment rows.
            IncluirEmpregadorDadosConsignacao(codigo, pEmpr.DadosConsignacao);
            // A null DadosIntermediador writes no intermediary rows.
            IncluirEmpregadorDadosIntermediador(codigo, pEmpr.DadosIntermediador);

            // The value returned is the one the procedure wrote into the output slot, not
            // something computed here.
            return codigo;
        }

        /// <summary>
        /// Inclui dados específicos do cartão consignado referente ao empregador.
        /// </summary>
        public void IncluirEmpregadorCartao(EmpregadorCartao pEmpr)
        {
            // PossuiAnuidade is sent as "S"/"N". On read, PreencherDataSetEmpregadorCartao derives
            // PossuiAnuidade from ValorAnuidade > 0 instead. A flag of "S" saved with an annuity
            // of 0 therefore reads back as false. TipoValorRMC goes through
            // TiposCartao.ConverterTipoValor.
            object[] param = new object[]
            {
                 pEmpr.CodigoEmpregador,                 
                 pEmpr.ValorTarifaCartao,
                 pEmpr.ValorRMC,
                 pEmpr.DiaCorteFatura,
                 pEmpr.DiaCortePrevia,
                 pEmpr.PossuiAnuidade ? "S" : "N",
                 pEmpr.ValorAnuidade,
                 TiposCartao.ConverterTipoValor(pEmpr.TipoValorRMC)
            };

            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_EMPREGADOR_CARTAO_INCLUIR, ref  param);
        }

        /// <summary>
        /// Altera um empregador já existente.
        /// </summary>
        public void AlterarEmpregador(Empregador pEmpr, int pUsuario)
        {
            // Runs the full update: age limits, consignment data and intermediary data are all
            // refreshed from pEmpr.
            AlterarEmpregador(pEmpr, pUsuario, true, true, true);
        }

        /// <summary>
        /// Altera um empregador já existente.
        /// </summary>
        public void AlterarEmpregador(Empregador pEmpr, int pUsuario, bool pAlterarLimitesIdade, bool pAlterarConsignacao, bool pIncluirIntermediador)
        {
            // Starts with pEmpr.Codigo and has no output slot. PossuiMargemExclusiva comes before
            // TamanhoMatricula and CodigoExterno here, which is not the include order. Each array
            // must follow its own procedure's order. The remaining conversions (S/N flags, DBNull
            // for a zero manager code, byte TipoConsignataria) match the include.
            object[] param = new object[]
            { 
                pEmpr.Codigo,
                TiposCartao.ConverterLayoutConsignacao(pEmpr.LayoutConsig),
                pEmpr.NomeEmpregador,
                pEmpr.ValorMinimoParcela,
                pEmpr.ValorMinimoSaque,
                pEmpr.DiaCorte,
                pEmpr.DiaVencimento,
                pEmpr.FaixaDeCarencia,
                pEmpr.PossuiConsultaMargem ? "S" : "N",
                pEmpr.PossuiReservaMargem ? "S" : "N",
                pEmpr.PossuiMargemExclusiva ? "S" : "N",
                pEmpr.TamanhoMatricula,
                pEmpr.CodigoExterno,
                pEmpr.UtilizarPoliticaDeIdadeDoProduto ? "S" : "N",
                pEmpr.CodigoConvenio,
                pEmpr.CNPJ,
                TiposCartao.ConverterTipoAverbacaoEmpregador(pEmpr.TipoAverbacaoEmpregador),
                pEmpr.TipoDiaVencimento,
                pEmpr.DiaRepasse,
                pEmpr.QuantidadeDeContratos,
                TiposCartao.ConverterTipoQuantidadeDeOperacoes(pEmpr.TipoDeQuantidadeDeOperacoes),
                pEmpr.ProcessadoraMargem,
                pEmpr.CodigoVerba,
                pEmpr.CodigoServico,
                pEmpr.CodigoCliente,
                pEmpr.CodigoExtra,
                pEmpr.ParametroExtra,
                pEmpr.CompletarMatricula ? "S" : "N",
                pUsuario,
                pEmpr.QuantidadeDeServidores,
                pEmpr.ValorNotificacaoLimite,
                pEmpr.ValorLimite,
                pEmpr.DataVencimentoLimite,
                pEmpr.CalculoManual ? "S" : "N",
                pEmpr.CodigoConvenioCip,
                Convert.ToInt32( TiposCartao.ConverterTipoCalculoConvenio( pEmpr.TipoCalculoConvenio) ),
                pEmpr.UsuarioGestora,
                pEmpr.SenhaGestora,
                pEmpr.PossuiRemessaConsignacao,
                pEmpr.CodigoGerenteComercial == 0 ? (object)DBNull.Value : pEmpr.CodigoGerenteComercial,
                pEmpr.Capag,
                pEmpr.Rubrica,
                pEmpr.Cidade,
                pEmpr.UF,
                (byte)pEmpr.TipoConsignataria
            };

            // Nothing is read back from the array after this call. The employer code is taken from
            // pEmpr.
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_EMPREGADOR_ALTERAR, ref param);

            // When pAlterarLimitesIdade is false, the stored age limits are left exactly as they
            // were, whatever pEmpr.LimitesIdade holds.
            if (pAlterarLimitesIdade)
            {
                param = new object[]
                {
                    pEmpr.Codigo
                };
                // Deletes every age limit of the employer first. If LimitesIdade is then null or
                // empty, the employer ends up with no age limits at all.
                AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_EMPREGADOR_IDADE_EXCLUIR, ref param);

                if (pEmpr.LimitesIdade != null)
                {
                    // Each item is inserted with pEmpr.Codigo rather than a procedure-assigned
                    // code, since the employer already exists.
                    foreach (ProdutoIdade item in pEmpr.LimitesIdade)
                    {
                        param = new object[]
                        {
                            pEmpr.Codigo,
                            item.IdadeMaxima,
                            item.FatorRMC,
                            item.ValorMaximoOperacao
                        };
                        AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_EMPREGADOR_IDADE_INCLUIR, ref param);
                    }
                }
            }

            // Same replace pattern as the age limits. The delete always runs when the flag is set,
            // so a null or empty DadosConsignacao clears all consignment rows.
            if (pAlterarConsignacao)
            {
                // Convert.ToInt32 turns pEmpr.Codigo into the integer key that the consignment
                // helpers take.
                ExcluirDadosConsignacao(Convert.ToInt32( pEmpr.Codigo));
                IncluirEmpregadorDadosConsignacao(Convert.ToInt32(pEmpr.Codigo), pEmpr.DadosConsignacao);
            }
            // Only an insert runs for intermediary data here, with no delete call. What happens to
            // rows already stored for this employer depends on the include procedure.
            if (pIncluirIntermediador)
            {
                IncluirEmpregadorDadosIntermediador(Convert.ToInt32(pEmpr.Codigo), pEmpr.DadosIntermediador);
            }
        }

        /// <summary>
        /// Consulta uma lista de empregadores de acordo com o usuário
        /// </summary>
        public Empregadores ConsultarListaEmpregador(TiposCartao.TipoSituacao pSituacao, string pLoginUsuario)
        {
            // Starts from an empty collection, so this method returns an empty Empregadores rather
            // than null when nothing matches. The paginated and external-code queries return null
            // instead.
            Empregadores retorno = new Empregadores();
            object[] param = new object[]
            { 
                TiposCartao.ConverterTipoSituacao(pSituacao),
                pLoginUsuario,
            };

            // Sends the converted situation and the user login. The procedure decides which
            // employers this login may see.
            DataSet ds = AcessoTabelasIXTEREN.ObterRegistros( PROC_EMPREGADOR_LISTA, ref param);
           
            // Guards against a DataSet with no tables as well as an empty first table. Only the
            // first table is mapped.
            if ( ds.Tables.Count > 0 && ds.Tables[ 0].Rows.Count > 0)
            {
                foreach ( DataRow row in  ds.Tables[0].Rows)
                {
                    retorno.Add(PreencherDataSetEmpregador(row));
                }
            }

            return retorno;
        }

        /// <summary>
        /// Same as ConsultarListaEmpregador, with the employer name as a third filter for a
        /// different procedure. It also returns an empty collection, never null.
        /// </summary>
        public Empregadores ConsultarListaEmpregadorPorNome(TiposCartao.TipoSituacao pSituacao, string pLoginUsuario, string pNomeEmpr)
        {
            Empregadores retorno = new Empregadores();
            object[] param = new object[]
            { 
                TiposCartao.ConverterTipoSituacao(pSituacao),
                pLoginUsuario,
                pNomeEmpr
            };

            DataSet ds = AcessoTabelasIXTEREN.ObterRegistros(PROC_EMPREGADOR_LISTA_POR_NOME, ref param);

            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    retorno.Add(PreencherDataSetEmpregador(row));
                }
            }
            return retorno;
        }

        /// <summary>
        /// Consulta lista paginada de empregadores.
        /// </summary>      
        public Empregadores ConsultarEmpregador_ListaPaginada(string pFiltroNome, string pCodigoEmpregador, TiposCartao.TipoSituacao pStatus, int pStartRow, int pMaxRows)
        {
            // Stays null when no row comes back, so callers must check for null rather than for an
            // empty list.
            Empregadores retorno = null;
            // The fourth value "N" and the trailing output slot share this procedure with
            // ConsultarEmpregador_QtdListaPaginada, which sends "S" instead. pStartRow and
            // pMaxRows define the page window.
            object[] param = new object[]
            { 
                pFiltroNome,
                pCodigoEmpregador,
                TiposCartao.ConverterTipoSituacao(pStatus),
                "N",
                pStartRow,
                pMaxRows,
                0
            };
            // Rows come back as a result set. The output slot in the last element is not read in
            // this method.
            DataSet ds = AcessoTabelasIXTEREN.ObterRegistros(PROC_EMPREGADOR_CONSULTA_PAGINADA, ref param);

            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                retorno = new Empregadores();
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    retorno.Add(PreencherDataSetEmpregador(row));
                }
            } 
            return retorno;
        }



        /// <summary>
        /// Consulta a quantidade de registros da lista paginada de empregadores
        /// </summary>
        public int ConsultarEmpregador_QtdListaPaginada(string pFiltroNome, string pFiltroCodigo, TiposCartao.TipoSituacao pStatus)
        {
            // Sends "S" in the fourth position and zeros for the page window, asking the same
            // procedure for a count instead of rows.
            object[] param = new object[]{ 
                 pFiltroNome,
                 pFiltroCodigo,
                 TiposCartao.ConverterTipoSituacao(pStatus),
                 "S",
                 0,
                 0,
                 0
            };

            // Uses ExecutarRequisicao, so any result set is ignored and only the array written
            // back matters.
            AcessoTabelasIXTEREN.ExecutarRequisicao( PROC_EMPREGADOR_CONSULTA_PAGINADA, ref param);

            // The count is taken from the output slot. For example, 230 matching employers with a
            // page size of 20 give 230 here, and the caller works out the 12 pages.
            return Convert.ToInt32(param[param.Length - 1]);
        }

        /// <summary>
        /// Consultar empregador..
        /// </summary>     
        public Empregador ConsultarEmpregador(int pCodigoEmpregador)
        {
            // The procedure is expected to return two tables: the employer in table 0 and its age
            // limits in table 1.
            object[] param = new object[]
            { 
                pCodigoEmpregador
            };
            DataSet ds = AcessoTabelasIXTEREN.ObterRegistros(PROC_EMPREGADOR_CONSULTA, ref param);

            Empregador retorno = null;
            // Reads Tables[0] without checking the table count first. Only the first row becomes
            // the employer, and the method returns null when that table is empty.
            if ( ds.Tables[0].Rows.Count > 0)
            {
                retorno = PreencherDataSetEmpregador(ds.Tables[0].Rows[0]);
                // When an employer is found, LimitesIdade is always a list, possibly empty. It is
                // never left null.
                retorno.LimitesIdade = new List<ProdutoIdade>();
                foreach ( DataRow row in  ds.Tables[1].Rows)
                {
                    // Each row of table 1 is mapped by PreencherDataSetEmpregadorIdade, which
                    // defaults missing values to 0.
                    retorno.LimitesIdade.Add(PreencherDataSetEmpregadorIdade( row));
                }
                // These three calls each run their own procedure. CartaoConsignado may be null
                // when no card configuration exists, while the two helper lists are empty rather
                // than null.
                retorno.CartaoConsignado = ConsultarEmpregadorCartao( pCodigoEmpregador);
                retorno.DadosConsignacao = ConsultarDadosConsignacao(pCodigoEmpregador);
                retorno.DadosIntermediador = ConsultarDadosIntermediador(pCodigoEmpregador);
            }

            return retorno;
        }

        /// <summary>
        /// Consultar empregador..
        /// </summary>     
        public Empregadores ConsultarEmpregadorCodExterno(string pCodigoExterno)
        {
            // Returns a collection because more than one employer row can match the same external
            // code. It stays null when none match.
            Empregadores retorno = null;
            object[] param = new object[]
            { 
                pCodigoExterno
            };
            DataSet ds = AcessoTabelasIXTEREN.ObterRegistros(PROC_EMPREGADOR_CONSULTA_CODEXT, ref param);

            if ( ds.Tables.Count > 0 && ds.Tables[ 0].Rows.Count > 0)
            {
                retorno = new Empregadores();
                foreach ( DataRow row in  ds.Tables[0].Rows)
                {
                    retorno.Add(PreencherDataSetEmpregador(row));
                }      
            }

            return retorno;
        }

        /// <summary>
        /// Consultar Descrição do empregador..
        /// </summary>     
        public string ConsultarDescricaoEmpregador(int pCodigoEmpregador)
        {
            // The second element is an output slot for the description, sent as a string of 80
            // spaces. The method reads it back after the call.
            object[] param = new object[]
            { 
                pCodigoEmpregador,
                string.Empty.PadLeft(80, ' ')
            };
            // The DataSet returned by ObterRegistros is discarded. Only the value written back
            // into the array is used.
            AcessoTabelasIXTEREN.ObterRegistros(PROC_EMPREGADOR_CONSULTA_DESCRICAO, ref param);

            // Whatever the procedure left in the last slot is converted to string and returned.
            return Convert.ToString(param[ param.Length - 1]);
        }

        /// <summary>
        /// Consulta Cartao Credito basico de empregador
        /// </summary>
        private EmpregadorCartao ConsultarEmpregadorCartao(int pCodigoEmpregador)
        {
            object[] param = new object[]
            { 
                pCodigoEmpregador
            };

            DataSet ds = AcessoTabelasIXTEREN.ObterRegistros(PROC_EMPREGADOR_CARTAO_CONSULTA, ref param);

            EmpregadorCartao retorno = null;
            // Returns null when no card configuration row exists, and ConsultarEmpregador stores
            // that null in CartaoConsignado.
            if ( ds.Tables[0].Rows.Count > 0)
            {
                retorno = PreencherDataSetEmpregadorCartao(ds.Tables[0].Rows[0]);
            }

            return retorno;
        }

        /// <summary>
        /// Altera o Status do empregador.
        /// </summary>     
        public void AlterarStatus(int pCodigoEmpregador, TiposCartao.TipoSituacao pStatus)
        {
           // Sends only the code and the converted situation. No other employer field is touched.
           object[] param = new object[]
            { 
                pCodigoEmpregador,
                TiposCartao.ConverterTipoSituacao(pStatus)
            };
           AcessoTabelasIXTEREN.ExecutarRequisicao( PROC_EMPREGADOR_ALTERARSTATUS, ref param);
        }

        /// <summary>
        /// Altera o Código Externo do empregador.
        /// </summary>     
        public void AlterarCodExt(int pCodigoEmpregador, string pCodigoExterno)
        {
            // Changes just the external code, without running the full AlterarEmpregador parameter
            // list or its child-table refreshes.
            object[] param = new object[]
            { 
                pCodigoEmpregador,
                pCodigoExterno
            };
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_EMPREGADOR_ALTERAR_CODEXT, ref param);
        }

        /// <summary>
        /// Inclui uma nova Promotora pertencente ao Empregador.
        /// </summary>
        /// <param name="pCodigoPromotora">Código da Promotora</param>
        /// <param name="pCodigoEmpregador">Código do Empregador</param>        
        /// <param name="pConsultaMargem">Diz se o Empregador possui ou não Consulta de Margem (S)Sim ou (N)Não </param>
        /// <param name="pReservaMargem">Diz se o Empregador possui ou não ReservaMargem (S)Sim ou (N)Não </param>
        public void IncluirPromotoraEmpregador(int pCodigoPromotora, int pCodigoEmpregador, bool pConsultaMargem, bool pReservaMargem)
        {
            // The two margin flags are stored per employer–promotora link as "S"/"N", separate
            // from the employer's own margin flags.
            object[] param = new object[]
            { 
                pCodigoPromotora,
                pCodigoEmpregador,
                pConsultaMargem ? "S" : "N",
                pReservaMargem ? "S" : "N"
            };

            AcessoTabelasIXTEREN.ExecutarRequisicao( PROC_PROMOTORAEMPREGADOR_INCLUIR, ref param);
        }

        /// <summary>
        /// Exclui todos os registro de promotoras pertencentes a determinado empregador.
        /// </summary>
        public void ExcluirPromotorasDoEmpregador(int pCodigoEmpregador, int pIdTrans)
        {
            // Removes every promotora link of one employer. pIdTrans is passed through to the
            // procedure unchanged.
            object[] param = new object[]
            { 
                pCodigoEmpregador,
                pIdTrans
            };

            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_PROMOTORAEMPREGADOR_EXCLUIR_EMPREGADOR, ref  param);
        }

        /// <summary>
        /// Exclui todos os registro de empregadores pertencentes a determinado promotora.
        /// </summary>
        public void ExcluirEmpregadoresDaPromotora(int pCodigoPromotora, int pIdTrans)
        {
            // The mirror of ExcluirPromotorasDoEmpregador: removes every employer link of one
            // promotora, again passing pIdTrans through.
            object[] param = new object[]
            { 
                pCodigoPromotora,
                pIdTrans
            };

            AcessoTabelasIXTEREN.ExecutarRequisicao( PROC_PROMOTORAEMPREGADOR_EXCLUIR_PROMOTORA, ref  param);
        }

        /// <summary>
        /// Consultar de Empregadores Promotoras por um usuario
        /// </summary>     
        /// <param name="pLoginUsuario">Login do usuario </param>
        /// <param name="pTipoConsulta">Tipo de Consulta. Empregador ou Promotora</param>
        /// <param name="pCodigo">Código do Empregador ou da Promotora</param>
        public EmpregadorPromotoras ConsultarPromotoraEmpregador(string pLoginUsuario, TiposCartao.TipoConsultaEmpregador pTipoConsulta, int pCodigo)
        {
            // pTipoConsulta decides both what the procedure filters on and which side of each link
            // is shown in the grid fields below.
            object[] param = new object[]
            { 
                pLoginUsuario,
                TiposCartao.ConverterTipoConsultaEmpregador(pTipoConsulta),
                pCodigo 
            };
            DataSet ds = AcessoTabelasIXTEREN.ObterRegistros(PROC_PROMOTORAEMPREGADOR_CONSULTA_USUARIO, ref param);

            EmpregadorPromotoras retorno = null;
            if ( ds.Tables.Count > 0 && ds.Tables[ 0].Rows.Count > 0)
            {
                retorno = new EmpregadorPromotoras();
                foreach ( DataRow row in  ds.Tables[0].Rows)
                {
                    // When querying by employer, CodigoGrid and DescricaoGrid hold the promotora's
                    // code and name; otherwise they hold the employer's. For example, querying
                    // employer 10 linked to promotora 4 gives CodigoGrid "4".
                    retorno.Add(new EmpregadorPromotora
                    {
                        CodigoEmpregador = Convert.ToInt32(row["EPCODEMPR"]),
                        NomeEmpregador = Convert.ToString(row["EMNOMEEMP"]),
                        CodigoPromotora = Convert.ToInt32(row["EPCODPROM"]),
                        NomePromotora = Convert.ToString(row["PRNOMEPROM"]),
                        PossuiConsultaMargem = Convert.ToString ( row["EPCNSMARG"]) == "S",
                        PossuiReservaMargem = Convert.ToString(row["EPRSVMARG"]) == "S",
                        CodigoGrid = Convert.ToString(pTipoConsulta == TiposCartao.TipoConsultaEmpregador.Empregador? Convert.ToInt32(row["EPCODPROM"]) : Convert.ToInt32(row["EPCODEMPR"]) ) ,
                        DescricaoGrid = Convert.ToString(pTipoConsulta == TiposCartao.TipoConsultaEmpregador.Empregador ? Convert.ToString(row["PRNOMEPROM"]) : Convert.ToString(row["EMNOMEEMP"]) ) ,
                    });
                }
            }

            return retorno;
        }

        /// <summary>
        /// Consulta  Promotora-Empregador
        /// </summary>   
		/// <param name="pCodigoEmpregador">Código do Empregador</param>  
		/// <param name="pCodigoPromotora">Código da Promotora</param>
        public EmpregadorPromotoras ConsultarPromotoraEmpregador(int pCodigoEmpregador, int pCodigoPromotora)
        {
            // Used to check a specific employer–promotora pair. A non-null result means the link
            // exists, and null means it does not. CodigoGrid and DescricaoGrid are not filled
            // here.
            object[] param = new object[]
            { 
                pCodigoEmpregador,
                pCodigoPromotora
            };
            DataSet ds = AcessoTabelasIXTEREN.ObterRegistros( PROC_PROMOTORAEMPREGADOR_VALIDAR, ref param);

            EmpregadorPromotoras retorno = null;
            if ( ds.Tables.Count > 0 && ds.Tables[ 0].Rows.Count > 0)
            {
                retorno = new EmpregadorPromotoras();
                foreach ( DataRow row in  ds.Tables[0].Rows)
                {
                    retorno.Add(new EmpregadorPromotora()
                    {
                        CodigoEmpregador = Convert.ToInt32(row["EPCODEMPR"]),
                        NomeEmpregador = Convert.ToString(row["EMNOMEEMP"]),
                        CodigoPromotora = Convert.ToInt32(row["EPCODPROM"]),
                        NomePromotora = Convert.ToString(row["PRNOMEPROM"]),
                        PossuiConsultaMargem = Convert.ToString(row["EPCNSMARG"]) == "S",
                        PossuiReservaMargem = Convert.ToString(row["EPRSVMARG"]) == "S"
                    }); 
                }                
            }

            return retorno;
        }

        /// <summary>
        /// Consutar Lista de Empregadores Promotoras
        /// </summary>     
        public EmpregadorPromotoras ConsultarPromotoraEmpregador_Lista(TiposCartao.TipoConsultaEmpregador pTipoConsulta, int pCodigo, TiposCartao.TipoSituacao pStatus)
        {
            // This procedure returns different column names (CODIGOEMPREGADOR, CODIGOPROMOTORA)
            // from the per-user query, so its mapping cannot be shared with that one.
            object[] param = new object[]
            { 
                TiposCartao.ConverterTipoConsultaEmpregador(pTipoConsulta),
                pCodigo,
                TiposCartao.ConverterTipoSituacao(pStatus)
            };
            DataSet ds = AcessoTabelasIXTEREN.ObterRegistros( PROC_PROMOTORAEMPREGADOR_LISTA, ref param);

            EmpregadorPromotoras retorno = null;
            if ( ds.Tables.Count > 0 && ds.Tables[ 0].Rows.Count > 0)
            {
                retorno = new EmpregadorPromotoras();
                foreach ( DataRow row in  ds.Tables[0].Rows)
                {
                    retorno.Add(new EmpregadorPromotora()
                    {
                        Ativo = Convert.ToInt32(row["ATIVO"]) > 0,
                        CodigoEmpregador = Convert.ToInt32(row["CODIGOEMPREGADOR"]),
                        NomeEmpregador = Convert.ToString(row["EMNOMEEMP"]),
                        CodigoPromotora = Convert.ToInt32(row["CODIGOPROMOTORA"]),
                        NomePromotora = Convert.ToString(row["PRNOMEPROM"]),
                        PossuiConsultaMargem = Convert.ToString(row["EPCNSMARG"]) == "S",
                        PossuiReservaMargem = Convert.ToString(row["EPRSVMARG"]) == "S",
                        CodigoGrid = Convert.ToString(pTipoConsulta == TiposCartao.TipoConsultaEmpregador.Empregador ? Convert.ToInt32(row["CODIGOPROMOTORA"]) : Convert.ToInt32(row["CODIGOEMPREGADOR"])),
                        DescricaoGrid = Convert.ToString(pTipoConsulta == TiposCartao.TipoConsultaEmpregador.Empregador ? Convert.ToString(row["PRNOMEPROM"]) : Convert.ToString(row["EMNOMEEMP"])),
                        LayoutConsignacao = TiposCartao.ConverterLayoutConsignacao(Convert.ToString( row["EMLAYOUT"])),
                    });
                }
            }

            return retorno;
        }

        /// <summary>
        /// Consutar Lista de Empregadores Promotoras por nome.
        /// </summary>     
        public EmpregadorPromotoras ConsultarPromotoraEmpregadorPorNome(TiposCartao.TipoConsultaEmpregador pTipoConsulta, int pCodigo, TiposCartao.TipoSituacao pStatus, string pNomeEmpr)
        {
            // Same shape and column mapping as ConsultarPromotoraEmpregador_Lista, with the name
            // filter as a fourth value for a different procedure.
            object[] param = new object[]
            { 
                TiposCartao.ConverterTipoConsultaEmpregador(pTipoConsulta),
                pCodigo,
                TiposCartao.ConverterTipoSituacao(pStatus),
                pNomeEmpr
            };
            DataSet ds = AcessoTabelasIXTEREN.ObterRegistros(PROC_PROMOTORAEMPREGADOR_POR_NOME, ref param);

            EmpregadorPromotoras retorno = null;

            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                retorno = new EmpregadorPromotoras();
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    retorno.Add(new EmpregadorPromotora()
                    {
                        Ativo = Convert.ToInt32(row["ATIVO"]) > 0,
                        CodigoEmpregador = Convert.ToInt32(row["CODIGOEMPREGADOR"]),
                        NomeEmpregador = Convert.ToString(row["EMNOMEEMP"]),
                        CodigoPromotora = Convert.ToInt32(row["CODIGOPROMOTORA"]),
                        NomePromotora = Convert.ToString(row["PRNOMEPROM"]),
                        PossuiConsultaMargem = Convert.ToString(row["EPCNSMARG"]) == "S",
                        PossuiReservaMargem = Convert.ToString(row["EPRSVMARG"]) == "S",
                        CodigoGrid = Convert.ToString(pTipoConsulta == TiposCartao.TipoConsultaEmpregador.Empregador ? Convert.ToInt32(row["CODIGOPROMOTORA"]) : Convert.ToInt32(row["CODIGOEMPREGADOR"])),
                        DescricaoGrid = Convert.ToString(pTipoConsulta == TiposCartao.TipoConsultaEmpregador.Empregador ? Convert.ToString(row["PRNOMEPROM"]) : Convert.ToString(row["EMNOMEEMP"])),
                        LayoutConsignacao = TiposCartao.ConverterLayoutConsignacao(Convert.ToString(row["EMLAYOUT"])),
                    });
                }
            }

            return retorno;
        }

        /// <summary>
        /// Consutar Lista de Sindicatos Empregadores - Se Tipoconsulta for empregador, recebera sindicatos. Se Tipoconsulta for Sindicato, recebera empregador
        /// </summary>     
        public EmpregadorSindicatos ConsultarSindicatoEmpregador_Lista(TiposCartao.TipoConsultaEmpregador pTipoConsulta, int pCodigo, TiposCartao.TipoSituacao pStatus)
        {
            // Sends the same three filters as the promotora list. The grid fields below pick the
            // sindicato side when querying by employer.
            object[] param = new object[]
            { 
                TiposCartao.ConverterTipoConsultaEmpregador(pTipoConsulta),
                pCodigo,
                TiposCartao.ConverterTipoSituacao(pStatus)
            };
            DataSet ds = AcessoTabelasIXTEREN.ObterRegistros(PROC_SINDICATOEMPREGADOR_LISTA, ref param);

            EmpregadorSindicatos retorno = null;
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                retorno = new EmpregadorSindicatos();
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    retorno.Add(new EmpregadorSindicato()
                    {
                        Ativo = Convert.ToInt32(row["ATIVO"]) > 0,
                        CodigoEmpregador = Convert.ToInt32(row["CODIGOEMPREGADOR"]),
                        NomeEmpregador = Convert.ToString(row["EMNOMEEMP"]),
                        CodigoSindicato = Convert.ToInt32(row["CODIGOSINDICATO"]),
                        NomeSindicato = Convert.ToString(row["SDNOMESIND"]),
                        CodigoGrid = Convert.ToString(pTipoConsulta == TiposCartao.TipoConsultaEmpregador.Empregador ? Convert.ToInt32(row["CODIGOSINDICATO"]) : Convert.ToInt32(row["CODIGOEMPREGADOR"])),
                        DescricaoGrid = Convert.ToString(pTipoConsulta == TiposCartao.TipoConsultaEmpregador.Empregador ? Convert.ToString(row["SDNOMESIND"]) : Convert.ToString(row["EMNOMEEMP"])),
                    });
                }
            }

            return retorno;
        }

        /// <summary>
        /// Exclui todos os registro de sindicatos pertencentes a determinado empregador.
        /// </summary>
        public void ExcluirSindicatosDoEmpregador(int pCodigoEmpregador)
        {
            // Removes every sindicato link of the employer in one call, usually before the new
            // links are added with IncluirSindicatoEmpregador.
            object[] param = new object[]
            {
                pCodigoEmpregador
            };

            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_SINDICATOEMPREGADOR_EXCLUIR_EMPREGADOR, ref param);
        }

        /// <summary>
        /// Exclui todos os registro de empregadores pertencentes a determinado sindicato.
        /// </summary>
        public void ExcluirEmpregadoresDoSindicato(int pCodigoSindicato)
        {
            // Removes every employer link of one sindicato. Unlike the promotora deletes, it takes
            // no transaction id.
            object[] param = new object[]
            {
                pCodigoSindicato
            };

            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_SINDICATOEMPREGADOR_EXCLUIR_SINDICATO, ref param);   
        }

        /// <summary>
        /// Inclui um novo sindicato pertencente ao Empregador.
        /// </summary>
        /// <param name="pCodigoSindicato">Código do Sindicato</param>
        /// <param name="pCodigoEmpregador">Código do Empregador</param>                
        public void IncluirSindicatoEmpregador(int pCodigoSindicato, int pCodigoEmpregador)
        {
            // Adds a single link. The order here is sindicato code first, then employer code.
            object[] param = new object[]
            { 
                pCodigoSindicato,
                pCodigoEmpregador
            };

            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_SINDICATOEMPREGADOR_INCLUIR, ref param);
        }

        /// <summary>
        /// Preenche o objeto Empregador a partir da linha de Dataset.
        /// </summary>        
        private Empregador PreencherDataSetEmpregador(DataRow dr)
        {
            Empregador retorno = new Empregador();
            
            // Codigo is built from EMCODEMPR with Caracter.StrZ at width 6. Writers turn it back
            // into an int with Convert.ToInt32.
            retorno.Codigo = Caracter.StrZ( Convert.ToString(dr["EMCODEMPR"]), 6);
            retorno.NomeEmpregador = Convert.ToString(dr["EMNOMEEMP"]);
            retorno.CNPJ = Convert.ToString( dr["EMCNPJ"]);
            retorno.ValorMinimoParcela = Convert.ToDouble(dr["EMVLRMINPARC"]);
            retorno.ValorMinimoSaque = Convert.ToDouble(dr["EMVLRMINSAQUE"]);
            // These flags compare against Constantes.CondicaoSim, while several flags below
            // compare against the literal "S".
            retorno.Ativo = Convert.ToString(dr["EMATIVO"]) == Constantes.CondicaoSim;
            retorno.PossuiConsultaMargem = Convert.ToString(dr["EMCNSMARG"] ) == Constantes.CondicaoSim;
            retorno.PossuiReservaMargem = Convert.ToString(dr["EMRSVMARG"]) == Constantes.CondicaoSim;
            retorno.PossuiMargemExclusiva = Convert.ToString(dr["EMMRGEXCLUSIV"]) == Constantes.CondicaoSim;
            retorno.DataCadastro = Convert.ToDateTime(dr["EMDTCAD"]);
            retorno.LayoutConsig = TiposCartao.ConverterLayoutConsignacao(Convert.ToString(dr["EMLAYOUT"]));
            retorno.DiaCorte = Convert.ToInt32(dr["EMDIACORTE"]);
            retorno.DiaRepasse = Convert.ToInt32(dr["EMDIAREPASSE"]);
            retorno.DiaVencimento = Convert.ToInt32(dr["EMDIAVCTO"]);
            retorno.FaixaDeCarencia = Convert.ToInt32(dr["EMFXCAR"]);
            retorno.TamanhoMatricula = Convert.ToInt32(dr["EMTAMMATR"]);
            retorno.CodigoExterno = Convert.ToString(dr["EMCODEXT"]);
            retorno.CodigoConvenio = Convert.ToString(dr["EMCODCONV"]);
            retorno.UtilizarPoliticaDeIdadeDoProduto = Convert.ToString(dr["EMPLTIDADEPRD"]) == "S";
            retorno.TipoAverbacaoEmpregador = TiposCartao.ConverterTipoAverbacaoEmpregador(Convert.ToString(dr["EMTPAVERB"]));
            retorno.TipoDiaVencimento = Convert.ToString(dr["EMTPDIAVCTO"]);
            retorno.QuantidadeDeContratos = Convert.ToInt32(dr["EMQTDOPER"]);
            retorno.TipoDeQuantidadeDeOperacoes = TiposCartao.ConverterTipoQuantidadeDeOperacoes(Convert.ToInt32(dr["EMTPQTDOPER"]));
            retorno.ProcessadoraMargem = Convert.ToString(dr["EMPROCMAR"]);
            retorno.CodigoVerba = Convert.ToString(dr["EMCODVERBA"]);
            retorno.CodigoServico = Convert.ToString(dr["EMCODSERV"]);
            retorno.CodigoCliente = Convert.ToString(dr["EMCODCLI"]);
            retorno.CodigoExtra = Convert.ToString(dr["EMCODEXTRA"]);
            retorno.ParametroExtra = Convert.ToString(dr["EMPAEXTRA"]);
            retorno.UsuarioGestora = Convert.ToString(dr["EMUSUGESTORA"]);
            retorno.SenhaGestora = Convert.ToString(dr["EMSENHAGESTORA"]);
            retorno.CompletarMatricula = Convert.ToString( dr["EMCOMPLETARMATR"]) == "S";
            // FieldToDouble supplies 0 when the limit values are not available.
            retorno.ValorNotificacaoLimite = dr.FieldToDouble("EMVLRNOTIFLIMITE", 0);
            retorno.ValorLimite = dr.FieldToDouble("EMVLRLIMITE", 0);
            retorno.DataVencimentoLimite = dr.FieldToDateTime("EMDTVCTOLIMITE");
            retorno.QuantidadeDeServidores = Convert.ToInt32(dr["EMQTDESERVID"]);
            retorno.CalculoManual = Convert.ToString(dr["EMCALCMANU"]) == "S";
            // Missing EMIDCONVCIP gives 0, which IncluirEmpregador and AlterarEmpregador then send
            // back unchanged.
            retorno.CodigoConvenioCip = dr.ExisteCampo("EMIDCONVCIP") ? Convert.ToInt32(dr["EMIDCONVCIP"]) : 0;
            // Without the column, the calculation type falls back to TipoCalculoConvenio.Padrao.
            retorno.TipoCalculoConvenio = (dr.ExisteCampo("EMTIPOCALCULOCONVENIO") ? TiposCartao.ConverterTipoCalculoConvenio(Convert.ToString(dr["EMTIPOCALCULOCONVENIO"])) : TiposCartao.TipoCalculoConvenio.Padrao); 
            retorno.PossuiRemessaConsignacao = dr.FieldToBoolean("EMPOSSREMCONSIG", false);
            // A missing manager code becomes 0, which the write methods send back as DBNull.
            retorno.CodigoGerenteComercial = dr.ExisteCampo("EMCODGERCOMERC") ? Convert.ToInt32(dr["EMCODGERCOMERC"]) : 0;
            retorno.Rubrica = dr.ExisteCampo("EMRUBRICA") ? Convert.ToString(dr["EMRUBRICA"]) : String.Empty;
            retorno.Capag = dr.ExisteCampo("EMCAPAG") ? Convert.ToString(dr["EMCAPAG"]) : String.Empty;
            retorno.Cidade = dr.ExisteCampo("EMCIDADE") ? Convert.ToString(dr["EMCIDADE"]) : String.Empty;
            retorno.UF = dr.ExisteCampo("EMUF") ? Convert.ToString(dr["EMUF"]) : String.Empty;
            // Both a missing column and a DBNull value leave TipoConsignataria at whatever default
            // Empregador gives it. Otherwise the stored byte is cast to the enum.
            if (dr.ExisteCampo("EMTPCONSIGNATARIA") && dr["EMTPCONSIGNATARIA"] != DBNull.Value)
            {
                retorno.TipoConsignataria = (TipoConsignataria)Convert.ToByte(dr["EMTPCONSIGNATARIA"]);
            }

            return retorno;
        }

        /// <summary>
        /// Maps one age-limit row, with each missing value defaulting to 0.
        /// </summary>
        private ProdutoIdade PreencherDataSetEmpregadorIdade(DataRow dr)
        {
            return new ProdutoIdade()
            {
                IdadeMaxima = dr.FieldToInt("EIIDADEMAX", 0),
                FatorRMC = dr.FieldToDouble("EIFATORRMC", 0),
                ValorMaximoOperacao = dr.FieldToDouble("EIVLROPERMAX", 0)
            };
        }

        /// <summary>
        /// Preenche o objeto EmpregadorCartao a partir da linha de Dataset.
        /// </summary>
        private EmpregadorCartao PreencherDataSetEmpregadorCartao(DataRow dr)
        {          
            // Each card value defaults to 0 when its column is not available.
            EmpregadorCartao retorno = new EmpregadorCartao
            {
                CodigoEmpregador = dr.FieldToInt("ECCODEMPR", 0),
                DiaCorteFatura = dr.FieldToInt("ECDIACORTE", 0),
                DiaCortePrevia = dr.FieldToInt("ECDIACPREV", 0),
                ValorTarifaCartao = dr.FieldToDouble("ECVLRTARIFA", 0),
                ValorAnuidade = dr.FieldToDouble("ECVLRANUID", 0)
            };

            // PossuiAnuidade is derived from the amount rather than read from a stored flag. For
            // example, an annuity of 12.5 gives true, and 0 gives false.
            retorno.PossuiAnuidade = retorno.ValorAnuidade > 0;
            retorno.ValorRMC = dr.FieldToDouble("ECPRCRMC", 0);
            // A missing ECTIPVLRRMC becomes an empty string before GetEnumByDefaultValue maps it
            // to a TiposCartao.TipoValor member.
            retorno.TipoValorRMC = (TiposCartao.TipoValor)dr.FieldToString("ECTIPVLRRMC", string.Empty).GetEnumByDefaultValue(typeof(TiposCartao.TipoValor));

            return retorno;
        }


        /// <summary>
        /// Consulta o empregador para verificar se o limite e a data de vencimento do limite estão corretos
        /// </summary>
        public Double ConsultarLimiteSaldo(int pCodigoEmpregador)
        {
            // Today's date is sent with the code, so the procedure evaluates the limit and its due
            // date against the current day.
            object[] parametros = new object[]
            {
                pCodigoEmpregador,
                DateTime.Today
            };

            DataSet dsEmpregador = AcessoTabelasIXTEREN.ObterRegistros(PROC_EMPREGADOR_CONSULTA_LIMITE_SALDO, ref parametros);
            Double retorno = 0;
            // Returns 0 when there is no DataSet, no table or no row, so a zero balance and a
            // missing employer look the same to the caller.
            if (dsEmpregador != null && dsEmpregador.Tables.Count > 0 && dsEmpregador.Tables[0].Rows.Count > 0)
            {
                retorno = dsEmpregador.Tables[0].Rows[0].FieldToDouble("SALDO", 0);
            }
            return retorno;
        }

        /// <summary>
        /// Método que retorna empregadores e seus relacionamentos para exportação.
        /// </summary>
        public Empregadores ConsultarEmpregadoresParaExportacao(TiposCartao.TipoSituacao pSituacao, string pLoginUsuario)
        {
            // The relational data comes from a separate report procedure. The result is an empty
            // collection, not null, when nothing is returned.
            Empregadores retorno = new Empregadores();
            object[] param = new object[]
            {
                TiposCartao.ConverterTipoSituacao(pSituacao),
                pLoginUsuario,
            };
            DataSet DsResultado = AcessoTabelasIXTEREN.ObterRegistros(PROC_EMPREGADOR_RELATORIO, ref param);
            // With no tables, the empty collection is returned straight away.
            if (DsResultado.Tables.Count == 0) { return retorno; }


            foreach ( DataRow row in  DsResultado.Tables[0].Rows)
            {
                Empregador emp = PreencherDataSetEmpregador(row);
                // Each employer gets an empty list here so the age-limit loop below can add to it
                // without null checks.
                emp.LimitesIdade = new List<ProdutoIdade>();

                retorno.Add(emp);
            }

            // If the procedure returns only the employer table, the employers are returned with
            // empty age-limit lists.
            if (DsResultado.Tables.Count < 2) {return retorno; }

            //separar os empregadores em um dictionary por código
            Dictionary<int, List<Empregador> > dici = retorno.GroupBy(x => Convert.ToInt32(x.Codigo)).ToDictionary(x => x.Key, x => x.ToList());
            
            // The dictionary groups employers by integer code, so if the first table repeats a
            // code, every copy receives the same age limits. For example, two rows with code 7
            // both get each limit whose EICODEMPR is 7.
            foreach ( DataRow row in  DsResultado.Tables[1].Rows)
            {
                // A missing EICODEMPR becomes 0, which only matches an employer whose code
                // converts to 0.
                int codEmpr = row.FieldToInt("EICODEMPR", 0);
                List<Empregador> empsIdades;
                // Age-limit rows whose employer is not in the first table are skipped.
                if ( dici.TryGetValue( codEmpr, out empsIdades))
                {
                    // FatorRMC is not filled in this export mapping, so it keeps ProdutoIdade's
                    // default.
                    ProdutoIdade idade = new ProdutoIdade
                    {
                        IdadeMaxima = row.FieldToInt("EIIDADEMAX", 0),
                        ValorMaximoOperacao = row.FieldToDouble("EIVLROPERMAX", 0),
                    };
                    foreach( Empregador empIdade in empsIdades)
                    {
                        // The same ProdutoIdade instance is added to each grouped employer, so a
                        // change to it through one employer shows up in the others.
                        empIdade.LimitesIdade.Add(idade);
                    }
                }
            }

            return retorno;
        }

        /// <summary>
        /// Metódo que retorna o conjunto dataset do determinado login de usuário para montagem do CSV - Exportação dos empregadores.
        /// </summary>
        /// <param name="pLoginUsuario">Login do usuário em questão.</param>
        public DataSet GetDataSetToCSV(string pLoginUsuario)
        {
			// Only the login is sent. The whole DataSet is returned unchanged for the CSV
			// extraction interface to shape.
			object[] valores = new object[]
			{
				pLoginUsuario
			};
            return AcessoTabelasIXTEREN.ObterRegistros(PROC_EMPREGADOR_DATASET_CSV, ref valores);
        }



        /// <summary>
        /// Método que inclui dados neoconsig
        /// </summary>
        /// <param name="empregador">código do empregador</param>
        /// <param name="DadosNeoConsig">dados neoconsig</param>
        public void IncluirEmpregadorDadosNeoConsig(Int32 empregador,  Dictionary<TiposCartao.TipoProduto, Int32> DadosNeoConsig)
        {
            // Does nothing when the dictionary is null or the employer code is 0 or negative.
            if (DadosNeoConsig != null && empregador > 0)
            {
                foreach (KeyValuePair<TiposCartao.TipoProduto, int> dado in DadosNeoConsig)
                {
                    // Each product type and margin code pair is one procedure call, with the enum
                    // key cast to its integer value.
                    object[] param = new object[] { empregador, (Int32)dado.Key, dado.Value };
                    AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_EMPREGADOR_DADOS_NEOCONSIG_INCLUIR, ref param);
                }
            }
        }

        /// <summary>
        /// Método que inclui dados de Consignação
        /// </summary>
        /// <param name="pCodigoEmpregador">código do empregador</param>
        /// <param name="dadosConsignacoes">dados consignações</param>
        public void IncluirEmpregadorDadosConsignacao(int pCodigoEmpregador, List<DadosConsignacao> dadosConsignacoes)
        {
            // A null or empty list returns before any call. The delete in the callers has already
            // run by then, so the employer is left with no consignment rows.
            if (dadosConsignacoes == null || !dadosConsignacoes.Any())
            {
                return;
            }

            foreach (DadosConsignacao dadoConsignacao in dadosConsignacoes)
            {
                // TipoProduto is sent as its integer value, and the string fields are sent as they
                // are, including nulls. ConsultarDadosConsignacao turns empty strings back into
                // null, so unset values round-trip as null.
                object[] param = new object[]
                {
                    pCodigoEmpregador,
                    (int) dadoConsignacao.TipoProduto,
                    dadoConsignacao.CodMargem,
                    dadoConsignacao.CodVerba,
                    dadoConsignacao.CodServico,
                    dadoConsignacao.CodConvenio,
                    dadoConsignacao.CodCliente,
                    dadoConsignacao.UsuarioConvenio,
                    dadoConsignacao.SenhaConvenio,
                    dadoConsignacao.CodExtra,
                    dadoConsignacao.ParamExtra,
                    dadoConsignacao.ValorExtra
                };
                AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_EMPREGADOR_DADOS_CONSIGNACAO_INCLUIR, ref param);
            }

        }

        /// <summary>
        /// Método que inclui dados de Intermediador
        /// </summary>
        /// <param name="pCodigoEmpregador">código do empregador</param>
        /// <param name="dadosIntermediador">dados do intermediador</param>
        public void IncluirEmpregadorDadosIntermediador(int pCodigoEmpregador, List<DadosIntermediador> dadosIntermediador)
        {
            // Only null is checked. An empty list just runs the loop zero times.
            if (dadosIntermediador == null)
            {
                return;
            }

            foreach (DadosIntermediador dadoIntermediador in dadosIntermediador)
            {
                // Five values per intermediary row in a fixed order: employer code, corporate
                // name, CNPJ, origination condition and PMT condition.
                object[] param = new object[]
                {
                    pCodigoEmpregador,
                    dadoIntermediador.RazaoSocial,
                    dadoIntermediador.CNPJ,
                    dadoIntermediador.Originacao,
                    dadoIntermediador.PMT
                };
                AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_EMPREGADOR_DADOS_INTERMEDIADOR_INCLUIR, ref param);
            }
        }

        /// <summary>
        /// Método que consulta os dados de Consignação.
        /// </summary>
        private List<DadosConsignacao> ConsultarDadosConsignacao(int pCodigoEmpregador)
        {
            // Starts from an empty list, so ConsultarEmpregador always receives a list here, never
            // null.
            List<DadosConsignacao> retorno = new List<DadosConsignacao>();
            object[] parametros = new object[]
            {
                pCodigoEmpregador,
            };

            DataSet result = AcessoTabelasIXTEREN.ObterRegistros(PROC_EMPREGADOR_DADOS_CONSIGNACAO_CONSULTAR, ref parametros);
            // Tables?.Count yields null when Tables is null, and the comparison with 0 is then
            // false, so that case returns the empty list as well.
            if (result != null && result.Tables?.Count > 0 && result.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow row in result.Tables[0].Rows)
                {
                    // Each optional text field is read with an empty-string default and then
                    // turned into null when empty. A value stored as "" therefore reads back as
                    // null, just like a missing one.
                    string codVerba = row.FieldToString("ECCODVERBA", String.Empty);
                    string codServico = row.FieldToString("ECCODSERVICO", String.Empty);
                    string codConvenio = row.FieldToString("ECCODCONVENIO", String.Empty);
                    string codCliente = row.FieldToString("ECCODCLIENTE", String.Empty);
                    string usuarioConvenio = row.FieldToString("ECUSUCONVENIO", String.Empty);
                    string senhaConvenio = row.FieldToString("ECSENCONVENIO", String.Empty);
                    string codExtra = row.FieldToString("ECCODEXTRA", String.Empty);
                    string paramExtra = row.FieldToString("ECPARAMEXTRA", String.Empty);
                    string valorExtra = row.FieldToString("ECVALOREXTRA", String.Empty);

                    DadosConsignacao dadosConsignacao = new DadosConsignacao()
                    {
                        CodEmpregador = row.FieldToInt("ECCODEMPR", 0),
                        TipoProduto = TiposCartao.ConverterTipoProduto(row.FieldToInt("ECTPROP", 0)),
                        CodMargem = row.FieldToInt("ECCODMARGEM", 0),
                        CodVerba = string.IsNullOrEmpty(codVerba) ? null : codVerba,
                        CodServico = string.IsNullOrEmpty(codServico) ? null : codServico,
                        CodConvenio = string.IsNullOrEmpty(codConvenio) ? null : codConvenio,
                        CodCliente = string.IsNullOrEmpty(codCliente) ? null : codCliente,
                        UsuarioConvenio = string.IsNullOrEmpty(usuarioConvenio) ? null : usuarioConvenio,
                        SenhaConvenio = string.IsNullOrEmpty(senhaConvenio) ? null : senhaConvenio,
                        CodExtra = string.IsNullOrEmpty(codExtra) ? null : codExtra,
                        ParamExtra = string.IsNullOrEmpty(paramExtra) ? null : paramExtra,
                        ValorExtra = string.IsNullOrEmpty(valorExtra) ? null : valorExtra
                    };
                    retorno.Add(dadosConsignacao);
                }
            }

            return retorno;
        }

        /// <summary>
        /// Método que consulta os dados de Intermediador.
        /// </summary>
        private List<DadosIntermediador> ConsultarDadosIntermediador(int pCodigoEmpregador)
        {
            // Also returns an empty list rather than null when nothing is found.
            List<DadosIntermediador> retorno = new List<DadosIntermediador>();
            object[] parametros = new object[]
            {
                pCodigoEmpregador,
            };

            DataSet result = AcessoTabelasIXTEREN.ObterRegistros(PROC_EMPREGADOR_DADOS_INTERMEDIADOR_CONSULTAR, ref parametros);
            if (result != null && result.Tables?.Count > 0 && result.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow row in result.Tables[0].Rows)
                {
                    // Here missing text fields stay as empty strings. Unlike the consignment
                    // mapping, they are not turned into null.
                    DadosIntermediador dadosIntermediador = new DadosIntermediador()
                    {
                        CodEmpregador = row.FieldToInt("EICODEMPR", 0),
                        RazaoSocial = row.FieldToString("EINOMEEMP", String.Empty),
                        CNPJ = row.FieldToString("EICNPJ", String.Empty),
                        Originacao = row.FieldToString("EICONDICAOORIGINACAO", String.Empty),
                        PMT = row.FieldToString("EICONDICAOPMT", String.Empty)
                    };
                    retorno.Add(dadosIntermediador);
                }
            }

            return retorno;
        }

        /// <summary>
        /// Método que exclui os dados de consignação de um empregador.
        /// </summary>
        public void ExcluirDadosConsignacao(int empregador)
        {

            // Removes every consignment row of the employer. IncluirEmpregador and
            // AlterarEmpregador run it right before inserting the new list.
            object[] param = new object[]
            {
                empregador
            };

            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_EMPREGADOR_DADOS_CONSIGNACAO_EXCLUIR, ref param);
        }

        /// <summary>
        /// Método que consulta os dados referentes ao NEOCONSIG em relação ao empregador.
        /// </summary>
        public Dictionary<TiposCartao.TipoProduto, Int32> ConsultarDadosNeoConsig(string empregador)
        {
            // The employer code is sent as a string here, while the NeoConsig include and delete
            // take an int.
            Dictionary<TiposCartao.TipoProduto, Int32> retorno = new Dictionary<TiposCartao.TipoProduto, int>();
            object[] parametros = new object[]
            {
                empregador,               
            };

            DataSet result = AcessoTabelasIXTEREN.ObterRegistros(PROC_EMPREGADOR_DADOS_NEOCONSIG_CONSULTAR, ref parametros);
            if (result != null && result.Tables?.Count > 0 && result.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow row in result.Tables[0].Rows)
                {
                    // Rows lacking either column are skipped instead of defaulting to 0.
                    if (row.ExisteCampo("ENTPPROP") && row.ExisteCampo("ENCODMARGEM"))
                    {
                        // Dictionary.Add throws ArgumentException if two rows convert to the same
                        // product type, so each product type is expected at most once per
                        // employer.
                        retorno.Add(TiposCartao.ConverterTipoProduto(row.FieldToInt("ENTPPROP", 0)), row.FieldToInt("ENCODMARGEM", 0));
                    }
                }
            }

            return retorno;
        }

        /// <summary>
        /// Método que exclui os dados do neoconsig do empregador.
        /// </summary>
        public void ExcluirDadosNeoConsig(int empregador)
        {

            // Removes all NeoConsig rows of the employer. Calling this and then
            // IncluirEmpregadorDadosNeoConsig replaces the stored pairs.
            object[] param = new object[]
            {
                empregador
            };

            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_EMPREGADOR_DADOS_NEOCONSIG_EXCLUIR, ref param);
        }
    }
}
