/*
 * Business layer for employers in the card product. It builds `Empregador` records from long
 * parameter lists and hands them to `DispatcherEmpregador`, manages links from employers to
 * promoters and unions, supplies CSV export data, and checks whether an employer is still within
 * its credit limit. The class has no fields, and every method creates its own
 * `DispatcherEmpregador`, so nothing is shared between calls and they can be made in any order.
 * Three methods wrap their dispatcher calls in a `DispatcherTransacionalIXTEREN`: the object-based
 * `AlterarEmpregador` and the two list-replacement methods. Each commits when every step succeeds
 * and rolls back on any exception. The other writes are plain dispatcher calls, one after another.
 */
using System;
using System.Collections.Generic;
using System.Data;
using IXTEREN.Acesso.BLL;
using IXTEREN.Cartao.DAL;
using IXTEREN.Cartao.DML;
using IXTEREN.Padrao.Interfaces;
using IXTEREN.Padrao.Tipos;

namespace IXTEREN.Cartao.BLL
{
    /// <summary>
    /// Implements `IExtrairDadosCSV` through `GetDataSetToCSV` near the end of the class; all other
    /// members are plain public methods that delegate to the dispatcher.
    /// </summary>
    public class BoEmpregador: IExtrairDadosCSV
    {
        #region "Cadastro de Empregador"

        /// <summary>
        /// Builds a new employer from the given values and saves it, then saves its card settings
        /// when supplied.
        /// </summary>
        public int IncluirEmpregador(TiposCartao.LayoutConsignacao pLayoutConsig,
                                              string pNomeEmpregador,
                                              string pCNPJ,
                                              double pValorMinimoParcela,
                                              double pValorMinimoSaque,
                                              int pDiaCorte,
                                              int pDiaVencimento,
                                              int pFaixaCarencia,
                                              bool pConsultaMargem,
                                              bool pReservaMargem,
                                              int pTamanhoMatricula,
                                              string pCodigoBanco,
                                              bool pPossuiMargemExclusiva,
                                              EmpregadorCartao pDadosCartao, 
                                              bool pUtilizarPoliticaIdadeDoProduto, 
                                              List<ProdutoIdade> pPoliticaIdade,
                                              string pCodigoConvenio,
                                              TiposCartao.TipoAverbacaoEmpregador pTipoAverbacao,
                                              string pTipoDiaVencimento,
                                              int pDiaRepasse,
                                              int pQtdeContratos,
                                              TiposCartao.TipoQuantidadeDeOperacoes pTipoQtdeContratos,
                                              bool pCompletarMatricula, 
                                              int pUsuario,
                                              int pQuantidadeDeServidores,
                                              double pVlrNotifLimite,
                                              double pVlrLimite, 
                                              DateTime pDtVctoLimite, 
                                              bool pCalculoManual, 
                                              int pCodigoConvenioCip,
                                              TiposCartao.TipoCalculoConvenio tipoCalculoConvenio, 
                                              List<DadosConsignacao> dadosConsignacao, 
                                              List<DadosIntermediador> dadosIntermediador,
                                              bool pPossRemConsig,
                                              int pCodigoGerenteComercial,
                                              string pCAPAG, 
                                              string pRubrica,
                                              string pCidade, 
                                              string pUF, 
                                              TipoConsignataria pTipoConsignataria = TipoConsignataria.DESCONHECIDA
                                              )
        {
            // One dispatcher serves both the employer insert and the optional card insert. They
            // are separate calls with no transaction around them, so if the card insert throws,
            // nothing in this method undoes the employer insert that already ran.
            DispatcherEmpregador dispatcher = new DispatcherEmpregador();
            
            // `Codigo` is left unset because the new code only exists after the dispatcher insert
            // below returns it.
            Empregador empregador = new Empregador();
            empregador.LayoutConsig = pLayoutConsig;
            empregador.NomeEmpregador = pNomeEmpregador;
            empregador.CNPJ = pCNPJ;
            empregador.ValorMinimoParcela = pValorMinimoParcela;
            empregador.ValorMinimoSaque = pValorMinimoSaque;
            empregador.DiaCorte = pDiaCorte;
            empregador.DiaRepasse = pDiaRepasse;
            empregador.DiaVencimento = pDiaVencimento;
            empregador.FaixaDeCarencia = pFaixaCarencia;
            empregador.PossuiConsultaMargem = pConsultaMargem;
            empregador.PossuiReservaMargem = pReservaMargem;
            empregador.PossuiMargemExclusiva = pPossuiMargemExclusiva;
            empregador.TamanhoMatricula = pTamanhoMatricula;
            // The external code field is filled from `pCodigoBanco`; no separate external-code
            // parameter exists.
            empregador.CodigoExterno = pCodigoBanco;
            empregador.UtilizarPoliticaDeIdadeDoProduto = pUtilizarPoliticaIdadeDoProduto;
            empregador.LimitesIdade = pPoliticaIdade;
            empregador.CodigoConvenio = pCodigoConvenio;
            empregador.TipoAverbacaoEmpregador = pTipoAverbacao;
            empregador.TipoDiaVencimento = pTipoDiaVencimento;
            empregador.QuantidadeDeContratos = pQtdeContratos;
            empregador.TipoDeQuantidadeDeOperacoes = pTipoQtdeContratos;
            empregador.CompletarMatricula = pCompletarMatricula;
            empregador.QuantidadeDeServidores = pQuantidadeDeServidores;
            empregador.CalculoManual = pCalculoManual;
            empregador.CodigoConvenioCip = pCodigoConvenioCip;
            empregador.ValorNotificacaoLimite = pVlrNotifLimite;
            empregador.ValorLimite = pVlrLimite;
            empregador.DataVencimentoLimite = pDtVctoLimite;
            empregador.TipoCalculoConvenio = tipoCalculoConvenio;
            empregador.DadosConsignacao = dadosConsignacao;
            empregador.PossuiRemessaConsignacao = pPossRemConsig;
            empregador.CodigoGerenteComercial = pCodigoGerenteComercial;
            empregador.Capag = pCAPAG;
            // Every nullable text field of each consignment entry is replaced with an empty string
            // when null. The entries are changed in place, so the caller's list sees the empty
            // strings afterwards. Entries that already hold text, including whitespace, are left
            // as they are.
            if (empregador.DadosConsignacao != null)
            {
                foreach (DadosConsignacao dadosConsig in empregador.DadosConsignacao)
                {
                    dadosConsig.CodVerba = dadosConsig.CodVerba ?? String.Empty;
                    dadosConsig.CodServico =  dadosConsig.CodServico ?? String.Empty;
                    dadosConsig.CodConvenio = dadosConsig.CodConvenio ?? String.Empty;
                    dadosConsig.CodCliente = dadosConsig.CodCliente ?? String.Empty;
                    dadosConsig.UsuarioConvenio = dadosConsig.UsuarioConvenio ?? String.Empty;
                    dadosConsig.SenhaConvenio =  dadosConsig.SenhaConvenio ?? String.Empty;
                    dadosConsig.CodExtra = dadosConsig.CodExtra ?? String.Empty;
                    dadosConsig.ParamExtra = dadosConsig.ParamExtra ?? String.Empty;
                    dadosConsig.ValorExtra =  dadosConsig.ValorExtra ?? String.Empty;
                }
            }

            // When `dadosIntermediador` is null the property is not touched and keeps whatever
            // value a new `Empregador` starts with; a non-null list, even an empty one, is
            // assigned.
            if (dadosIntermediador != null)
            {
                empregador.DadosIntermediador = dadosIntermediador;   
            }            

            // These eight fields have no parameter in this method and are always sent as empty
            // strings on insert.
            empregador.ProcessadoraMargem = String.Empty;
            empregador.CodigoVerba = String.Empty;
            empregador.CodigoServico = String.Empty;
            empregador.CodigoCliente = String.Empty;
            empregador.CodigoExtra = String.Empty;
            empregador.ParametroExtra = String.Empty;
            empregador.UsuarioGestora = String.Empty;
            empregador.SenhaGestora = String.Empty;
            // Unlike the consignment fields above, `Rubrica`, `Cidade` and `UF` are passed through
            // as given, so a null argument reaches the dispatcher as null.
            empregador.Rubrica = pRubrica;
            empregador.Cidade = pCidade;
            empregador.UF = pUF;
            empregador.TipoConsignataria = pTipoConsignataria;

            // The integer returned by the dispatcher becomes both this method's result and the key
            // written onto the card data below.
            int pCodigoEmpregador = dispatcher.IncluirEmpregador(empregador, pUsuario);

            // Card settings are optional; with null `pDadosCartao` only the employer is saved.
            if (pDadosCartao != null)
            {
                // Writes the new code into the caller's `EmpregadorCartao` object before inserting
                // it, so the caller's object holds the code after the call.
                pDadosCartao.CodigoEmpregador = pCodigoEmpregador;
                dispatcher.IncluirEmpregadorCartao(pDadosCartao);
            }

            return pCodigoEmpregador;
        }

        public void AlterarEmpregador(string pCodigoEmpregador,
                                         TiposCartao.LayoutConsignacao pLayoutConsig,
                                         string pNomeEmpregador,
                                         string pCNPJ,
                                         double pValorMinimoParcela,
                                         double pValorMinimoSaque,
                                         int pDiaCorte,
                                         int pDiaVencimento,
                                         int pFaixaCarencia,
                                         bool pConsultaMargem,
                                         bool pReservaMargem,
                                         int pTamanhoMatricula,
                                         string pCodigoBanco,
                                         bool pPossuiMargemExclusiva,
                                         EmpregadorCartao pDadosCartao, 
                                         bool pUtilizarPoliticaIdadeDoProduto,
                                         List<ProdutoIdade> pPoliticaIdade,
                                         string pCodigoConvenio,
                                         TiposCartao.TipoAverbacaoEmpregador pTipoAverbacao,
                                         string pTipoDiaVencimento,
                                         int pDiaRepasse,
                                         int pQtdeContratos,
                                         TiposCartao.TipoQuantidadeDeOperacoes pTipoQtdeContratos,
                                         bool pCompletarMatricula,
                                         int pUsuario, 
                                         int pQuantidadeDeServidores, 
                                         double pVlrNotifLimite,
                                         double pVlrLimite, 
                                         DateTime pDtVctoLimite, 
                                         bool pCampoCalculoManual,
                                         int pCodigoConvenioCip, 
                                         TiposCartao.TipoCalculoConvenio tipoCalculoConvenio, 
                                         List<DadosConsignacao> dadosConsignacao, 
                                         List<DadosIntermediador> dadosIntermediador, 
                                         bool pPossRemConsig,
                                         int pCodigoGerenteComercial,
                                         string pCapag, 
                                         string pRubrica, 
                                         string pCidade,
                                         string pUF, 
                                         TipoConsignataria pTipoConsignataria = TipoConsignataria.DESCONHECIDA
                                         )
        {
            // Mirrors `IncluirEmpregador` field by field, except that `Codigo` is set from the
            // string argument so the dispatcher updates an existing employer instead of creating
            // one. A field added to one method needs the same line in the other to stay
            // consistent.
            DispatcherEmpregador dispatcher = new DispatcherEmpregador();

            Empregador empregador = new Empregador();
            // The code stays a string on the record; it is only converted to an integer further
            // down when card data is supplied.
            empregador.Codigo = pCodigoEmpregador;
            empregador.LayoutConsig = pLayoutConsig;
            empregador.NomeEmpregador = pNomeEmpregador;
            empregador.CNPJ = pCNPJ;
            empregador.ValorMinimoParcela = pValorMinimoParcela;
            empregador.ValorMinimoSaque = pValorMinimoSaque;
            empregador.DiaCorte = pDiaCorte;
            empregador.DiaRepasse = pDiaRepasse;
            empregador.DiaVencimento = pDiaVencimento;
            empregador.FaixaDeCarencia = pFaixaCarencia;
            empregador.PossuiConsultaMargem = pConsultaMargem;
            empregador.PossuiReservaMargem = pReservaMargem;
            empregador.PossuiMargemExclusiva = pPossuiMargemExclusiva;
            empregador.TamanhoMatricula = pTamanhoMatricula;
            empregador.CodigoExterno = pCodigoBanco;
            empregador.UtilizarPoliticaDeIdadeDoProduto = pUtilizarPoliticaIdadeDoProduto;
            empregador.LimitesIdade = pPoliticaIdade;
            empregador.CodigoConvenio = pCodigoConvenio;
            empregador.TipoAverbacaoEmpregador = pTipoAverbacao;
            empregador.TipoDiaVencimento = pTipoDiaVencimento;
            empregador.QuantidadeDeContratos = pQtdeContratos;
            empregador.TipoDeQuantidadeDeOperacoes = pTipoQtdeContratos;
            empregador.CompletarMatricula = pCompletarMatricula;
            empregador.QuantidadeDeServidores = pQuantidadeDeServidores;
            empregador.CalculoManual = pCampoCalculoManual;
            empregador.CodigoConvenioCip = pCodigoConvenioCip;
            empregador.ValorNotificacaoLimite = pVlrNotifLimite;
            empregador.ValorLimite = pVlrLimite;
            empregador.DataVencimentoLimite = pDtVctoLimite;
            empregador.TipoCalculoConvenio = tipoCalculoConvenio;
            empregador.DadosConsignacao = dadosConsignacao;
            empregador.PossuiRemessaConsignacao = pPossRemConsig;
            empregador.CodigoGerenteComercial = pCodigoGerenteComercial;
            empregador.Capag = pCapag;

            // Same null-to-empty normalisation as in the insert, applied in place to the caller's
            // consignment entries.
            if (empregador.DadosConsignacao != null)
            {
                foreach (DadosConsignacao dadosConsig in empregador.DadosConsignacao)
                {
                    dadosConsig.CodVerba = dadosConsig.CodVerba ?? String.Empty;
                    dadosConsig.CodServico = dadosConsig.CodServico ?? String.Empty;
                    dadosConsig.CodConvenio = dadosConsig.CodConvenio ?? String.Empty;
                    dadosConsig.CodCliente = dadosConsig.CodCliente ?? String.Empty;
                    dadosConsig.UsuarioConvenio = dadosConsig.UsuarioConvenio ?? String.Empty;
                    dadosConsig.SenhaConvenio = dadosConsig.SenhaConvenio ?? String.Empty;
                    dadosConsig.CodExtra = dadosConsig.CodExtra ?? String.Empty;
                    dadosConsig.ParamExtra = dadosConsig.ParamExtra ?? String.Empty;
                    dadosConsig.ValorExtra = dadosConsig.ValorExtra ?? String.Empty;
                }
            }
            
            if (dadosIntermediador != null)
            {
                empregador.DadosIntermediador = dadosIntermediador;
            }
            
            // The same eight fields are always overwritten with empty strings on every update made
            // through this overload.
            empregador.ProcessadoraMargem = String.Empty;
            empregador.CodigoVerba = String.Empty;
            empregador.CodigoServico = String.Empty;
            empregador.CodigoCliente = String.Empty;
            empregador.CodigoExtra = String.Empty;
            empregador.ParametroExtra = String.Empty;
            empregador.UsuarioGestora = String.Empty;
            empregador.SenhaGestora = String.Empty;
            empregador.Rubrica = pRubrica;
            empregador.Cidade = pCidade;
            empregador.UF = pUF;
            empregador.TipoConsignataria = pTipoConsignataria;

            // The employer update finishes before the code is converted below.
            dispatcher.AlterarEmpregador(empregador, pUsuario);
            // Card data is saved with the include call, keyed by this employer's code. The
            // employer update and this call are not in one transaction.
            if (pDadosCartao != null)
            {
                // `Convert.ToInt32` turns "123" into 123 and a null string into 0. A non-numeric
                // string such as "12A" throws `FormatException`, and by then the employer update
                // above has already run.
                pDadosCartao.CodigoEmpregador = Convert.ToInt32(pCodigoEmpregador);
                dispatcher.IncluirEmpregadorCartao(pDadosCartao);
            }
        }

        /// <summary>
        /// Object-based update. The caller builds the `Empregador` itself, and the two flags choose
        /// whether age limits and card data are written. Unlike the string-code overload, these
        /// writes run inside a transaction.
        /// </summary>
        public void AlterarEmpregador(Empregador pEmpregador, int pUsuario, bool pAlterarLimitesIdade, bool pAlterarCartao)
        {
            if (pEmpregador == null)
            {
                throw new ArgumentNullException("pEmpregador");
            }

            var dispatcher = new DispatcherEmpregador();
            var DispatcherIXTEREN = new DispatcherTransacionalIXTEREN();
            
            // The dispatcher is registered with the transactional wrapper before `BeginTrans`, so
            // both dispatcher calls below run between `BeginTrans` and `Commit`/`Rollback`.
            DispatcherIXTEREN.AddDispatcher(dispatcher);
            DispatcherIXTEREN.BeginTrans();

            try
            {
                // `pAlterarLimitesIdade` is forwarded, and the two trailing flags are always false
                // from this method.
                dispatcher.AlterarEmpregador(pEmpregador, pUsuario, pAlterarLimitesIdade, false, false);

                // The card is inserted only when the caller asks for it and the employer carries a
                // `CartaoConsignado`. Its `CodigoEmpregador` is used as already set on that
                // object; this method does not assign it.
                if (pAlterarCartao && pEmpregador.CartaoConsignado != null)
                {
                    dispatcher.IncluirEmpregadorCartao(pEmpregador.CartaoConsignado);
                }

                DispatcherIXTEREN.Commit();
            }
            catch
            {
                // Rolls back, then rethrows with `throw;`, so the caller gets the original
                // exception type and stack trace.
                DispatcherIXTEREN.Rollback();
                throw;
            }
        }

        /// <summary>
        /// Pass-through: the situation filter and login go to the dispatcher unchanged.
        /// </summary>
        public Empregadores ConsultarListaEmpregador(TiposCartao.TipoSituacao pSituacao, string pLoginUsuario)
        {
            DispatcherEmpregador dispatcher = new DispatcherEmpregador();
            return dispatcher.ConsultarListaEmpregador(pSituacao,pLoginUsuario);
        }

        /// <summary>
        /// Consulta que retorna lista de empregadores para o CIP para exportação.
        /// Mesma controle de acesso da listagem ConsultarListaEmpregador porém sem paginação
        /// </summary>
        /// <param name="pSituacao"></param>
        /// <param name="pLoginUsuario"></param>
        /// <returns></returns>
        public Empregadores ConsultarEmpregadoresParaExportacao(TiposCartao.TipoSituacao pSituacao, string pLoginUsuario)
        {
            // Same arguments as `ConsultarListaEmpregador`; only the dispatcher method called
            // differs.
            var dispatcher = new DispatcherEmpregador();
            return dispatcher.ConsultarEmpregadoresParaExportacao(pSituacao, pLoginUsuario);
        }

        public Empregadores ConsultarListaEmpregadorPorNome(TiposCartao.TipoSituacao pSituacao, string pLoginUsuario, string pNomeEmpr)
        {
            // Adds a name filter to the same situation and login arguments as
            // `ConsultarListaEmpregador`.
            DispatcherEmpregador dispatcher = new DispatcherEmpregador();
            return dispatcher.ConsultarListaEmpregadorPorNome(pSituacao, pLoginUsuario, pNomeEmpr);
        }

        public Empregadores ConsultarEmpregador_ListaPaginada(string pFiltroNome, string pCodigoEmpregador, TiposCartao.TipoSituacao pStatus, int pStartRow, int pMaxRows)
        {
            // `pStartRow` and `pMaxRows` go to the dispatcher as given; no range check is made
            // here.
            DispatcherEmpregador dispatcher = new DispatcherEmpregador();
            return dispatcher.ConsultarEmpregador_ListaPaginada(pFiltroNome, pCodigoEmpregador, pStatus, pStartRow, pMaxRows);
        }

        public int ConsultarEmpregador_QtdListaPaginada(string pFiltroNome, string pCodigoEmpregador, TiposCartao.TipoSituacao pStatus)
        {
            // Takes the same filters as `ConsultarEmpregador_ListaPaginada` without the paging
            // values, so a pager that pairs the two must pass matching filter values to both.
            DispatcherEmpregador dispatcher = new DispatcherEmpregador();
            return dispatcher.ConsultarEmpregador_QtdListaPaginada(pFiltroNome, pCodigoEmpregador, pStatus);
        }

        public Empregador ConsultarEmpregador(int pCodigoEmpregador)
        {
            DispatcherEmpregador dispatcher = new DispatcherEmpregador();
            // Looks up by integer code, while `Empregador.Codigo` is handled as a string elsewhere
            // in this class.
            return dispatcher.ConsultarEmpregador(pCodigoEmpregador);
        }
        public Empregadores ConsultarEmpregadorCodExterno(string pCodigoExterno)
        {
            DispatcherEmpregador dispatcher = new DispatcherEmpregador();
            // The lookup by external code returns an `Empregadores` collection, not a single
            // `Empregador`.
            return dispatcher.ConsultarEmpregadorCodExterno(pCodigoExterno);
        }

        public string ConsultarDescricaoEmpregador(int pCodigoEmpregador)
        {
            DispatcherEmpregador dispatcher = new DispatcherEmpregador();
            return dispatcher.ConsultarDescricaoEmpregador(pCodigoEmpregador);
        }

        public void AlterarStatus(int pCodigoEmpregador,TiposCartao.TipoSituacao pStatus)
        {
            DispatcherEmpregador dispatcher = new DispatcherEmpregador();
            // A single dispatcher call with no transaction and no transaction-log record, unlike
            // the list updates below.
            dispatcher.AlterarStatus(pCodigoEmpregador, pStatus);
        }

        public void AlterarCodExt(int pCodigoEmpregador, string pCodigoExterno)
        {
            DispatcherEmpregador dispatcher = new DispatcherEmpregador();
            // Like `AlterarStatus`, a single direct update with no transaction wrapper.
            dispatcher.AlterarCodExt(pCodigoEmpregador, pCodigoExterno);
        }

        #endregion

        #region "Promotora X Empregador"
        /// <summary>
        /// Incluir relacionamento entre Promotora e Empregador
        /// </summary>
        /// <param name="pCodigoPromotora"></param>
        /// <param name="pCodigoEmpregador"></param>
        public void IncluirPromotoraEmpregador(int pCodigoPromotora, int pCodigoEmpregador, bool pConsultaMargem, bool pReservaMargem)
        {
            DispatcherEmpregador dispatcher = new DispatcherEmpregador();
            // The same dispatcher insert that `AtualizarListaEmpregadorPromotora` uses for each
            // list entry, but here it is called on its own with no transaction.
            dispatcher.IncluirPromotoraEmpregador(pCodigoPromotora, pCodigoEmpregador,pConsultaMargem,pReservaMargem);
        }

        /// <summary>
        /// Consulta Promotora Empregador
        /// </summary>
        /// <param name="pLoginUsuario"></param>
        /// <param name="pTipoConsulta"></param>
        /// <param name="pCodigo"></param>
        /// <returns></returns>
        public EmpregadorPromotoras ConsultarPromotoraEmpregador(string pLoginUsuario, TiposCartao.TipoConsultaEmpregador pTipoConsulta, int pCodigo)
        {
            DispatcherEmpregador dispatcher = new DispatcherEmpregador();
            // `pTipoConsulta` says which side `pCodigo` refers to, and the login is forwarded for
            // the dispatcher's own filtering.
            return dispatcher.ConsultarPromotoraEmpregador(pLoginUsuario, pTipoConsulta, pCodigo);
        }

        public EmpregadorPromotoras ConsultarPromotoraEmpregador(int pCodigoEmpregador, int pCodigoPromotora)
        {
            DispatcherEmpregador dispatcher = new DispatcherEmpregador();
            // This overload takes both codes, to query one specific promoter–employer pair.
            return dispatcher.ConsultarPromotoraEmpregador(pCodigoEmpregador, pCodigoPromotora);
        }

        public EmpregadorPromotoras ConsultarPromotoraEmpregador_Lista(TiposCartao.TipoConsultaEmpregador pTipoConsulta, int pCodigo, TiposCartao.TipoSituacao pStatus)
        {
            DispatcherEmpregador dispatcher = new DispatcherEmpregador();
            // Same side selection by `pTipoConsulta` as above, plus a status filter instead of a
            // login.
            return dispatcher.ConsultarPromotoraEmpregador_Lista(pTipoConsulta, pCodigo, pStatus);
        }

        public EmpregadorPromotoras ConsultarPromotoraEmpregadorPorNome(TiposCartao.TipoConsultaEmpregador pTipoConsulta, int pCodigo, TiposCartao.TipoSituacao pStatus, string pNomeEmpr)
        {
            DispatcherEmpregador dispatcher = new DispatcherEmpregador();
            // Adds a name filter to the arguments of `ConsultarPromotoraEmpregador_Lista`.
            return dispatcher.ConsultarPromotoraEmpregadorPorNome(pTipoConsulta, pCodigo, pStatus, pNomeEmpr);
        }


        #endregion

        #region "Sindicato X Empregador"

        public EmpregadorSindicatos ConsultarSindicatoEmpregador_Lista(TiposCartao.TipoConsultaEmpregador pTipoConsulta, int pCodigo, TiposCartao.TipoSituacao pStatus)
        {
            DispatcherEmpregador dispatcher = new DispatcherEmpregador();
            // `pTipoConsulta` chooses whether `pCodigo` is read as an employer or a union code.
            return dispatcher.ConsultarSindicatoEmpregador_Lista(pTipoConsulta, pCodigo, pStatus);
        }

        #endregion

        #region "Atualizar Lista"

        /// <summary>
        /// Atualizar Lista Promotora X Empregador
        /// </summary>
        /// <param name="pTipoLista"></param>
        /// <param name="pCodigo"></param>
        /// <param name="pLista"></param>
        /// <param name="pIPlogado"></param>
        /// <param name="pCodigoUsuario"></param>
        public void AtualizarListaEmpregadorPromotora(TiposCartao.TipoConsultaEmpregador pTipoLista, int pCodigo, EmpregadorPromotoras pLista, string pIPlogado, int pCodigoUsuario)
        {
            // Replaces a whole set of promoter–employer links. It first logs a transaction record,
            // then deletes the existing links on the side named by `pTipoLista`, then inserts
            // every entry of `pLista`. All of this happens between `BeginTrans` and `Commit`.
            DispatcherEmpregador dispatcher = new DispatcherEmpregador();

            DispatcherTransacionalIXTEREN DispatcherIXTEREN = new DispatcherTransacionalIXTEREN();
            DispatcherIXTEREN.AddDispatcher(dispatcher);
            DispatcherIXTEREN.BeginTrans();

            try
            {
                // The log record is created inside the `try`, so a failure to create it also
                // triggers the rollback and the wrapped exception below.
                BoExtratoTransacao transacao = new BoExtratoTransacao(IXTEREN.Acesso.DML.TiposAcesso.TipoProduto.Cartao);
                // The record is logged under the `CartaoEstabelecimento_AlterarCadastro` routine,
                // and its code is passed to the delete calls below.
                int pCodigoExtratoTransacao = transacao.IncluirExtratoTransacao(pIPlogado, pCodigoUsuario, IXTEREN.Acesso.DML.TiposAcesso.RotinaTransacao.CartaoEstabelecimento_AlterarCadastro);

                // With `Empregador`, every promoter of employer `pCodigo` is removed; with
                // `Promotora`, every employer of promoter `pCodigo` is removed. Any other value
                // deletes nothing, and the inserts still run.
                if (pTipoLista == TiposCartao.TipoConsultaEmpregador.Empregador)
                {
                    dispatcher.ExcluirPromotorasDoEmpregador(pCodigo, pCodigoExtratoTransacao);
                }
                else if (pTipoLista == TiposCartao.TipoConsultaEmpregador.Promotora)
                {
                    dispatcher.ExcluirEmpregadoresDaPromotora(pCodigo, pCodigoExtratoTransacao);
                }

                // Each entry is inserted with its own promoter and employer codes, not with
                // `pCodigo`. An empty list therefore commits with all links on the chosen side
                // removed. A null list throws inside the `try` and is rolled back.
                foreach (EmpregadorPromotora empregadorPromotora in pLista)
                {
                    dispatcher.IncluirPromotoraEmpregador(empregadorPromotora.CodigoPromotora, empregadorPromotora.CodigoEmpregador, empregadorPromotora.PossuiConsultaMargem, empregadorPromotora.PossuiReservaMargem);
                }

                DispatcherIXTEREN.Commit();
            }
            catch (Exception ex)
            {
                // After the rollback the caller receives a plain `Exception` holding "Erro na
                // atualização da lista: " plus the original message text. The original exception
                // object is not attached.
                DispatcherIXTEREN.Rollback();

                throw new Exception("Erro na atualização da lista: " + ex.Message);
            }
        }

        /// <summary>
        /// Atualizar Lista Sindicato X Empregador
        /// </summary>
        /// <param name="pTipoLista"></param>
        /// <param name="pCodigo"></param>
        /// <param name="pLista"></param>
        public void AtualizarListaEmpregadorSindicato(TiposCartao.TipoConsultaEmpregador pTipoLista, int pCodigo, EmpregadorSindicatos pLista)
        {
            // Same delete-then-reinsert pattern as the promoter list, for union links, but with no
            // transaction-log record and no code passed to the deletes.
            DispatcherEmpregador dispatcher = new DispatcherEmpregador();

            DispatcherTransacionalIXTEREN DispatcherIXTEREN = new DispatcherTransacionalIXTEREN();
            DispatcherIXTEREN.AddDispatcher(dispatcher);
            DispatcherIXTEREN.BeginTrans();

            try
            {
                // `Empregador` clears the unions of employer `pCodigo`, and `Sindicato` clears the
                // employers of union `pCodigo`. Other values skip the delete.
                if (pTipoLista == TiposCartao.TipoConsultaEmpregador.Empregador)
                {
                    dispatcher.ExcluirSindicatosDoEmpregador(pCodigo);
                }
                else if (pTipoLista == TiposCartao.TipoConsultaEmpregador.Sindicato)
                {
                    dispatcher.ExcluirEmpregadoresDoSindicato(pCodigo);
                }

                // Each entry is inserted with its own union and employer codes. An empty list
                // leaves the chosen side with no links, and a null list fails and is rolled back.
                foreach (EmpregadorSindicato empregadorSindicato in pLista)
                {
                    dispatcher.IncluirSindicatoEmpregador(empregadorSindicato.CodigoSindicato, empregadorSindicato.CodigoEmpregador);
                }

                DispatcherIXTEREN.Commit();
            }
            catch (Exception ex)
            {
                // As in the promoter version, the caller gets a new `Exception` carrying only the
                // prefixed message.
                DispatcherIXTEREN.Rollback();

                throw new Exception("Erro na atualização da lista: " + ex.Message);
            }
        }

        #endregion

        #region Interface IExtrairDadosCSV

        /// <summary>
        /// Retorna os dados no formato CSV
        /// </summary>
        /// <param name="pLoginUsuario">Passar login do usuário que está consumindo o método</param>
        /// <returns>DataSet</returns>
        public DataSet GetDataSetToCSV(string pLoginUsuario)
        {
            // The login is forwarded so the dispatcher can build the `DataSet` for that user; no
            // filtering happens at this layer.
            DispatcherEmpregador dispatcher = new DispatcherEmpregador();
            return dispatcher.GetDataSetToCSV(pLoginUsuario);
        }

        #endregion

        #region Limite

        /// <summary>
        /// Consulta se o empregador possui limite
        /// </summary>
        /// <param name="pEmpregador">Objeto do Empregador</param>
        /// <returns>true: Empregador liberado(possui limite suficiente) e false: Empregador bloqueado(sem limite suficiente)</returns>
        public bool EmpregadorPossuiLimite(Empregador pEmpregador)
        {
            // Starts as allowed. The result only turns false when the limit date has passed or the
            // used balance has reached the limit.
            bool lRetorno = true;
            // A null employer is not treated as blocked: the method throws instead of returning
            // false.
            if (pEmpregador == null)
            {
                lRetorno = false;
                throw (new Exception("Objeto Empregador está nulo para consulta de limite!"));
            }

            // The comparison is against `DateTime.Today`, so a due date equal to today still
            // passes. For example, with today's date D, a limit due on D is valid and one due on
            // D−1 returns false without querying the balance.
            if (pEmpregador.DataVencimentoLimite < DateTime.Today)
            {
                lRetorno = false;
            }
            else
            {
                // A `ValorLimite` of 0 skips the balance query entirely and leaves the employer
                // allowed, so zero acts as "no limit".
                if (pEmpregador.ValorLimite != 0)
                {
                    DispatcherEmpregador dispatcher = new DispatcherEmpregador();
                    // `Codigo` is a string on the record and is converted here; a non-numeric code
                    // throws before any balance is read.
                    double lSaldoUtilizado = dispatcher.ConsultarLimiteSaldo(Convert.ToInt32(pEmpregador.Codigo));
                    // Reaching the limit exactly already blocks. With a limit of 10000, a used
                    // balance of 10000 returns false and 9999.99 returns true.
                    if (lSaldoUtilizado >= pEmpregador.ValorLimite)
                    {
                        lRetorno = false;
                    }
                }
            }

            return lRetorno;
        }

        public double ConsultarLimiteSaldo( int pCodigoEmpregador )
        {
            // Returns the same used-balance figure that `EmpregadorPossuiLimite` compares against
            // `ValorLimite`, with no date or zero-limit checks.
            return new DispatcherEmpregador().ConsultarLimiteSaldo(pCodigoEmpregador);
        }

        #endregion
    }
}
