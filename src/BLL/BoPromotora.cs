/*
 * Provides the business operations for promotora records; most public methods create a new
 * DispatcherPromotora for each call and pass their arguments straight to it. IncluirPromotora and
 * AlterarPromotora pack their long parameter lists into a Promotora, upper-case the name and
 * address text, and make one dispatcher call whose failure is rethrown as MsgErroException.
 * IncluirPromotoraComEstrutura inserts a promotora and, when the full structure is asked for, then
 * a gerente, an operador, a loja and an API user, in that order. Each of those inserts takes the
 * code returned by the one before it as its parent code. AtualizarListaFinanciamentos logs a
 * transaction extract and then rewrites a promotora's financing tables inside one transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Security;
using System.Transactions;

using IXTEREN.Cartao.DAL;
using IXTEREN.Cartao.DML;
using IXTEREN.Acesso.BLL;
using IXTEREN.Clientes.BLL;
using IXTEREN.Dados;
using IXTEREN.Padrao.Exceptions;
using IXTEREN.Util.BLL;
using IXTEREN.Acesso.DML;
using IXTEREN.Util.DML;

namespace IXTEREN.Cartao.BLL
{
    /// <summary>
    /// The class has no fields, so calls share no state; each method builds its own dispatchers and
    /// transactional connection.
    /// </summary>
    public class BoPromotora : IBoCmssPromotora, Padrao.Interfaces.IExtrairDadosCSV
    {
        public Promotora ConsultarPromotora_Codigo(int pCodigoPromotora)
        {
            DispatcherPromotora _dispatcher = new DispatcherPromotora();
            return _dispatcher.ConsultarPromotora_Codigo(pCodigoPromotora);
        }

        public Promotora ConsultarPromotora_CodExt(string pCodigoExterno)
        {
            DispatcherPromotora _dispatcher = new DispatcherPromotora();
            return _dispatcher.ConsultarPromotora_CodExt(pCodigoExterno);
        }

        public string ConsultarDescricaoPromotora(int pCodigoPromotora)
        {
            DispatcherPromotora _dispatcher = new DispatcherPromotora();
            return _dispatcher.ConsultarDescricaoPromotora(pCodigoPromotora);
        }

        public Promotoras ConsultarPromotora_CNPJ(string pCNPJ)
        {
            DispatcherPromotora _dispatcher = new DispatcherPromotora();
            return _dispatcher.ConsultarPromotora_CNPJ(pCNPJ);
        }

        public Promotoras ConsultarPromotora_Usuario(int pCodigoMatriz, string pLoginUsuario, IXTEREN.Cartao.DML.TiposCartao.TipoSituacao pSituacao)
        {
            DispatcherPromotora _dispatcher = new DispatcherPromotora();
            return _dispatcher.ConsultarPromotora_Usuario(pCodigoMatriz, pLoginUsuario, pSituacao);
        }

        public Promotora ConsultarPromotora_Loja(int pCodigoLoja)
        {
            DispatcherPromotora _dispatcher = new DispatcherPromotora();
            return _dispatcher.ConsultarPromotora_Loja(pCodigoLoja);
        }

        public int IncluirPromotora(string pCodigoMatriz, string pNomePromotora, string pCNPJ, string pNomeFantasia, string pCEP, string pLogradouro, string pNumeroLogradouro, string pComplemento,
            string pBairro, string pCidade, string pUF, string pDDDCom, string pTelefoneCOM, string pDDDCel, string pTelefoneCEL, List<string> pEmail,
            bool pAcessoSomenteConsultas, bool pPossuiConsultaInadimplencia, bool pControlaB1B2B3, bool pControlaDUT, int pDiasDUT, double pValorMeta, string pCodigoBanco, string pLoginCadastro, string pGerenteResponsavel,
            int pTipoConta, string pBanco, string pAgencia, string pContaCorrente, string pDVContaCorrente, string pNomeConta, string pCNPJConta, string pUrlWebHook, string pApiKey, string pUrlWebHook2, string pApiKey2, bool pPermiteVisualizarDocumentosInternos)
        {
            // Sub-objects such as MatrizPromotora, EnderecoComercial, TelefoneComercial,
            // TelefoneCelular, DadosCadastro and Conta are written through without being created
            // here, so this relies on the Promotora constructor supplying them.
            Promotora _promotora = new Promotora();

            _promotora.MatrizPromotora.Codigo = pCodigoMatriz;
            // ToUpper runs on the name, fantasy name and address text, so a null in any of those
            // arguments throws NullReferenceException here, outside the try, and is not wrapped as
            // MsgErroException; CEP, UF, phones and CNPJ are stored as given.
            _promotora.NomePromotora = pNomePromotora.ToUpper();
            _promotora.CNPJ = pCNPJ;
            _promotora.NomeFantasia = pNomeFantasia.ToUpper();
            _promotora.EnderecoComercial.CEP = pCEP;
            _promotora.EnderecoComercial.Logradouro = pLogradouro.ToUpper();
            _promotora.EnderecoComercial.Numero = pNumeroLogradouro;
            _promotora.EnderecoComercial.Complemento = pComplemento.ToUpper();
            _promotora.EnderecoComercial.Bairro = pBairro.ToUpper();
            _promotora.EnderecoComercial.Cidade = pCidade.ToUpper();
            _promotora.EnderecoComercial.UF = pUF;
            _promotora.TelefoneComercial.DDD = pDDDCom;
            _promotora.TelefoneComercial.NumeroTelefone = pTelefoneCOM;
            _promotora.TelefoneCelular.DDD = pDDDCel;
            _promotora.TelefoneCelular.NumeroTelefone = pTelefoneCEL;
            _promotora.Email = pEmail;
            _promotora.AcessoSomenteConsultas = pAcessoSomenteConsultas;
            _promotora.PossuiConsultaInadimplencia = pPossuiConsultaInadimplencia;
            _promotora.ControlaB1B2B3 = pControlaB1B2B3;
            _promotora.ControlaDUT = pControlaDUT;
            _promotora.DiasDUT = pDiasDUT;
            _promotora.ValorMeta = pValorMeta;
            _promotora.CodigoBanco = pCodigoBanco;
            _promotora.DadosCadastro.UsuarioInclusao = pLoginCadastro;
            _promotora.GerenteResponsavel = pGerenteResponsavel;
            // The int is cast to TipoContaBancaria without a range check, and casting any int to
            // an enum succeeds, so a value with no named member is stored as that number.
            _promotora.Conta.TipoConta = (TipoContaBancaria)pTipoConta;
            _promotora.Conta.Banco = pBanco;
            _promotora.Conta.Agencia = pAgencia;
            _promotora.Conta.ContaCorrente = pContaCorrente;
            _promotora.Conta.DVContaCorrente = pDVContaCorrente;
            _promotora.Conta.NomeConta = pNomeConta;
            _promotora.Conta.CNPJConta = pCNPJConta;
            _promotora.UrlWebHook = pUrlWebHook;
            _promotora.ApiKeyWebHook = pApiKey;
            _promotora.UrlWebHook2 = pUrlWebHook2;
            _promotora.ApiKeyWebHook2 = pApiKey2;
            _promotora.PermiteVisualizarDocumentosInternos = pPermiteVisualizarDocumentosInternos;

            // Only the dispatcher call is inside the try, and the catch keeps only the message
            // text of the original exception; the inner exception is not attached to the
            // MsgErroException.
            try
            {
                DispatcherPromotora _dispatcher = new DispatcherPromotora();

                return _dispatcher.IncluirPromotora(_promotora);
            }
            catch (Exception ex)
            {
                throw new MsgErroException("Erro na inclusão da Promotora. " + ex.Message);
            }
        }

        /// <summary>
        /// Shortcut that always builds the full structure (gerente, operador, loja and user).
        /// </summary>
        public ResultadoCadastroPromotora IncluirPromotoraComEstrutura(Promotora pPromotora)
        {
            return IncluirPromotoraComEstrutura(pPromotora, true);
        }

        /// <summary>
        /// With pCriarEstruturaCompleta false this inserts only the promotora through the internal
        /// overload, which opens and commits its own connection transaction. With true, the whole
        /// chain runs inside an ambient TransactionScope at ReadCommitted. Because
        /// Transaction.Current is then non-null, the internal overload skips its own BeginTrans and
        /// Commit, and the scope alone decides the outcome.
        /// </summary>
        public ResultadoCadastroPromotora IncluirPromotoraComEstrutura(Promotora pPromotora, bool pCriarEstruturaCompleta)
        {
            if (pPromotora == null)
            {
                throw new ArgumentNullException(nameof(pPromotora));
            }

            if (!pCriarEstruturaCompleta)
            {
                return IncluirPromotoraComEstrutura(pPromotora, FactoryDados.CreateDALDados(Ambiente.SISTEMA_BPO), false);
            }

            using (TransactionScope tx = new TransactionScope(
                TransactionScopeOption.Required,
                new TransactionOptions { IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted }))
            {
                ResultadoCadastroPromotora resultado = IncluirPromotoraComEstrutura(
                    pPromotora,
                    FactoryDados.CreateDALDados(Ambiente.SISTEMA_BPO),
                    true);

                // Complete is reached only if every insert returned a valid code; an exception
                // leaves the using block without it, and disposing the scope then rolls back all
                // of the inserts together.
                tx.Complete();
                return resultado;
            }
        }

        /// <summary>
        /// The internal overload takes the data-access object and an optional user-insertion
        /// delegate, so callers in the same assembly can supply their own; a null delegate falls
        /// back to IncluirUsuarioApi. Codes are checked with CodigoIncluido as they come back.
        /// </summary>
        internal ResultadoCadastroPromotora IncluirPromotoraComEstrutura(
            Promotora pPromotora,
            IDALDados pDados,
            bool pCriarEstruturaCompleta = true,
            Func<Usuario, SecureString, OrigemUsuario, int> pIncluirUsuario = null)
        {
            if (pPromotora == null)
            {
                throw new ArgumentNullException(nameof(pPromotora));
            }

            if (pDados == null)
            {
                throw new ArgumentNullException(nameof(pDados));
            }

            if (!pCriarEstruturaCompleta)
            {
                // A null e-mail list is replaced on the caller's own object before the insert, so
                // the caller sees the change.
                pPromotora.Email = pPromotora.Email ?? new List<string>();

                DispatcherPromotora somentePromotoraDispatcher = new DispatcherPromotora();
                // This branch always begins and owns its own connection transaction and ignores
                // any ambient transaction.
                DispatcherTransacionalIXTEREN somentePromotoraConexao = new DispatcherTransacionalIXTEREN(pDados);
                somentePromotoraConexao.AddDispatcher(somentePromotoraDispatcher);
                somentePromotoraConexao.BeginTrans();

                try
                {
                    ResultadoCadastroPromotora resultado = new ResultadoCadastroPromotora();
                    // A zero or negative code makes CodigoIncluido throw, and the catch below
                    // rolls back and rethrows the same exception.
                    resultado.CodigoPromotora = CodigoIncluido(somentePromotoraDispatcher.IncluirPromotora(pPromotora));

                    somentePromotoraConexao.Commit();
                    return resultado;
                }
                catch (Exception)
                {
                    somentePromotoraConexao.Rollback();
                    throw;
                }
            }

            List<string> listaEmails = pPromotora.Email ?? new List<string>();
            // The main e-mail is the first non-blank entry; for example {"", " ", "a@x"} gives
            // "a@x", and an empty or all-blank list gives an empty string.
            string emailPrincipal = listaEmails.FirstOrDefault(email => !string.IsNullOrWhiteSpace(email)) ?? string.Empty;
            // The length check runs before any insert, so an overlong address fails without
            // touching the database. The limit covers the single-address fields of the gerente,
            // the loja and the user; the operador receives the whole list.
            if (emailPrincipal.Length > 100)
            {
                throw new MsgErroException("O primeiro e-mail deve ter até 100 caracteres para o Gerente e o Ponto de Venda.");
            }

            // The gerente, operador and loja all take the promotora's name, commercial address and
            // both phones, with CPF and certification number set to empty strings.
            Gerente gerente = new Gerente();
            gerente.NomeGerente = pPromotora.NomePromotora;
            gerente.CPF = string.Empty;
            gerente.NumeroCertificacao = string.Empty;
            gerente.EnderecoComercial = pPromotora.EnderecoComercial;
            gerente.TelefoneComercial = pPromotora.TelefoneComercial;
            gerente.TelefoneCelular = pPromotora.TelefoneCelular;
            gerente.Email = emailPrincipal;

            Operador operador = new Operador();
            operador.NomeOperador = pPromotora.NomePromotora;
            operador.CPF = string.Empty;
            operador.NumeroCertificacao = string.Empty;
            operador.EnderecoComercial = pPromotora.EnderecoComercial;
            operador.TelefoneComercial = pPromotora.TelefoneComercial;
            operador.TelefoneCelular = pPromotora.TelefoneCelular;
            // The operador gets a new List built from the e-mails, so adding to or removing from
            // its list leaves the promotora's list unchanged.
            operador.Email = new List<string>(listaEmails);
            operador.CodigoBanco = pPromotora.CodigoBanco;

            Loja loja = new Loja();
            loja.NomeLoja = pPromotora.NomePromotora;
            // The loja gets the tipo pessoa converted from "J" and the promotora's CNPJ; its
            // beneficiary, bank, agency and account fields are blanked, and it is flagged as a
            // balcão loja.
            loja.TipoPessoa = IXTEREN.Padrao.DML.Tipos.ConverterTipoPessoa("J");
            loja.CNPJ = pPromotora.CNPJ;
            loja.EnderecoComercial = pPromotora.EnderecoComercial;
            loja.TelefoneComercial = pPromotora.TelefoneComercial;
            loja.TelefoneCelular = pPromotora.TelefoneCelular;
            loja.Email = emailPrincipal;
            loja.Porte = string.Empty;
            loja.SituacaoCadastral = string.Empty;
            loja.Observacao = string.Empty;
            loja.NomeBeneficiario = string.Empty;
            loja.CGCBeneficiario = string.Empty;
            loja.NumeroBanco = string.Empty;
            loja.NumeroAgencia = string.Empty;
            loja.NumeroDVAgencia = string.Empty;
            loja.NumeroConta = string.Empty;
            loja.NumeroDVConta = string.Empty;
            loja.LojaBalcao = true;
            loja.BloqueiaNaoPerturbe = false;

            gerente.DadosCadastro.UsuarioInclusao = pPromotora.DadosCadastro.UsuarioInclusao;
            operador.DadosCadastro.UsuarioInclusao = pPromotora.DadosCadastro.UsuarioInclusao;
            loja.DadosCadastro.UsuarioInclusao = pPromotora.DadosCadastro.UsuarioInclusao;
            // The normalized non-null list is written back so the promotora insert never receives
            // a null e-mail list.
            pPromotora.Email = listaEmails;

            DispatcherPromotora promotoraDispatcher = new DispatcherPromotora();
            DispatcherGerente gerenteDispatcher = new DispatcherGerente();
            DispatcherOperador operadorDispatcher = new DispatcherOperador();
            DispatcherLoja lojaDispatcher = new DispatcherLoja();
            // All four dispatchers join one DispatcherTransacionalIXTEREN over pDados, so their
            // inserts go through the same connection and commit or roll back together.
            DispatcherTransacionalIXTEREN conexao = new DispatcherTransacionalIXTEREN(pDados);
            conexao.AddDispatcher(promotoraDispatcher);
            conexao.AddDispatcher(gerenteDispatcher);
            conexao.AddDispatcher(operadorDispatcher);
            conexao.AddDispatcher(lojaDispatcher);

            // When an ambient System.Transactions transaction exists, as the public overload sets
            // up, this method does not begin, commit or roll back and leaves the outcome to that
            // transaction; otherwise it owns the connection transaction.
            bool proprioTransacionalDalbetro = Transaction.Current == null;
            if (proprioTransacionalDalbetro)
            {
                conexao.BeginTrans();
            }

            try
            {
                ResultadoCadastroPromotora resultado = new ResultadoCadastroPromotora();

                // The order of inserts is fixed because each record needs the previous code as a
                // string. For example, promotora 57 gives the gerente PromotoraGerente.Codigo
                // "57", gerente 12 gives the operador GerenteOperador.Codigo "12", and operador 30
                // gives the loja OperadorLoja.Codigo "30".
                resultado.CodigoPromotora = CodigoIncluido(promotoraDispatcher.IncluirPromotora(pPromotora));
                gerente.PromotoraGerente.Codigo = resultado.CodigoPromotora.ToString();

                resultado.CodigoGerente = CodigoIncluido(gerenteDispatcher.IncluirGerente(gerente));
                operador.GerenteOperador.Codigo = resultado.CodigoGerente.ToString();

                resultado.CodigoOperador = CodigoIncluido(operadorDispatcher.IncluirOperador(operador));
                loja.OperadorLoja.Codigo = resultado.CodigoOperador.ToString();

                resultado.CodigoPontoVenda = CodigoIncluido(lojaDispatcher.IncluirLoja(loja));

                // The API login comes from the promotora code, so code 57 gives "API_57". A null
                // CodigoBanco becomes an empty external code on both the result and the user.
                resultado.LoginUsuario = "API_" + resultado.CodigoPromotora.ToString();
                resultado.CodigoExternoUsuario = pPromotora.CodigoBanco ?? string.Empty;

                Usuario usuarioPromotora = new Usuario();
                usuarioPromotora.Login = resultado.LoginUsuario;
                usuarioPromotora.NomeUsuario = pPromotora.NomePromotora;
                usuarioPromotora.CPF = string.Empty;
                usuarioPromotora.DataNascimento = IXTEREN.Util.Constantes.DataIndeterminada;
                usuarioPromotora.TipoUsuario = TiposAcesso.TipoUsuario.Promotora;
                usuarioPromotora.PerfilUsuario = TiposAcesso.PerfilUsuario.Padrao;
                usuarioPromotora.TipoAcessoUsuario = TiposAcesso.TipoAcessoUsuario.DoMenu;
                usuarioPromotora.Email = emailPrincipal;
                usuarioPromotora.CodigoExterno = resultado.CodigoExternoUsuario;
                usuarioPromotora.AcionaApi = true;
                usuarioPromotora.DadosCadastro.UsuarioInclusao = pPromotora.DadosCadastro.UsuarioInclusao;

                // A single origin ties the new user to the promotora just inserted, using that
                // promotora's code and name with type Promotora.
                OrigemUsuario origensPromotora = new OrigemUsuario();
                origensPromotora.LoginUsuario = usuarioPromotora.Login;
                origensPromotora.Origens.Add(new Origem(resultado.CodigoPromotora.ToString(), pPromotora.NomePromotora, TiposAcesso.TipoOrigem.Promotora));

                // The generated password exists only in this SecureString, which is disposed after
                // the insert; it is not placed in the result.
                using (SecureString senha = CriarSenhaUsuarioApi())
                {
                    // The returned user code goes through the same positive-code check as the
                    // other inserts.
                    resultado.CodigoUsuario = CodigoIncluido((pIncluirUsuario ?? IncluirUsuarioApi)(usuarioPromotora, senha, origensPromotora));
                }

                if (proprioTransacionalDalbetro)
                {
                    conexao.Commit();
                }

                return resultado;
            }
            catch (Exception)
            {
                // The rollback happens only when this method began the transaction. Under an
                // ambient scope the exception simply propagates, and the scope's disposal undoes
                // the work.
                if (proprioTransacionalDalbetro)
                {
                    conexao.Rollback();
                }

                throw;
            }
        }

        /// <summary>
        /// Maps the Usuario object onto the positional parameters of BoUsuario.IncluirUsuario,
        /// passing an empty GruposUsuario and fixed literal values for the remaining options.
        /// </summary>
        private static int IncluirUsuarioApi(Usuario usuario, SecureString senha, OrigemUsuario origens)
        {
            BoUsuario boUsuario = new BoUsuario(TiposAcesso.TipoProduto.Utilitarios);
            return boUsuario.IncluirUsuario(
                usuario.Login,
                senha,
                usuario.NomeUsuario,
                usuario.CPF,
                usuario.DataNascimento,
                usuario.TipoUsuario,
                usuario.PerfilUsuario,
                new GruposUsuario(),
                usuario.TipoAcessoUsuario,
                usuario.Email,
                0,
                false,
                false,
                usuario.CodigoExterno,
                false,
                usuario.DadosCadastro.UsuarioInclusao,
                origens,
                false,
                false,
                true);
        }

        /// <summary>
        /// Copies the output of PasswordService.Generate(12) into a read-only SecureString. The
        /// intermediate char array is zeroed in the finally block, even when appending fails.
        /// </summary>
        private static SecureString CriarSenhaUsuarioApi()
        {
            char[] senhaTemporaria = IXTEREN.Acesso.Services.PasswordService.Generate(12).ToCharArray();
            SecureString senha = new SecureString();
            try
            {
                foreach (char caractere in senhaTemporaria)
                {
                    senha.AppendChar(caractere);
                }

                senha.MakeReadOnly();
                return senha;
            }
            finally
            {
                Array.Clear(senhaTemporaria, 0, senhaTemporaria.Length);
            }
        }

        /// <summary>
        /// Every insert result passes through this check: 0 or any negative value throws
        /// InvalidOperationException, while for example 57 is returned unchanged.
        /// </summary>
        private static int CodigoIncluido(int codigo)
        {
            if (codigo <= 0)
            {
                throw new InvalidOperationException("A inclusão não retornou um código válido.");
            }

            return codigo;
        }

        /// <summary>
        /// Packs the fields the same way as IncluirPromotora, plus the promotora code, and records
        /// the login as UsuarioAlteracao. Null text arguments throw on ToUpper before the try
        /// block.
        /// </summary>
        public void AlterarPromotora(string pCodigoPromotora, string pCodigoMatriz, string pNomePromotora, string pCNPJ, string pNomeFantasia, string pCEP, string pLogradouro, string pNumeroLogradouro, string pComplemento,
            string pBairro, string pCidade, string pUF, string pDDDCom, string pTelefoneCOM, string pDDDCel, string pTelefoneCEL, List<string> pEmail,
            bool pAcessoSomenteConsultas, bool pPossuiConsultaInadimplencia, bool pControlaB1B2B3, bool pControlaDUT, int pDiasDUT, double pValorMeta, string pCodigoBanco, string pLoginAlteracao,
            string pGerenteResponsavel, int pTipoConta, string pBanco, string pAgencia, string pContaCorrente, string pDVContaCorrente, string pNomeConta, string pCNPJConta, string pUrlWebHook, string pApiKey, string pUrlWebHook2, string pApiKey2, bool pPermiteVisualizarDocumentosInternos)
        {
            Promotora _promotora = new Promotora();

            _promotora.Codigo = pCodigoPromotora;
            _promotora.MatrizPromotora.Codigo = pCodigoMatriz;
            _promotora.CNPJ = pCNPJ;
            _promotora.NomeFantasia = pNomeFantasia.ToUpper();
            _promotora.NomePromotora = pNomePromotora.ToUpper();
            _promotora.EnderecoComercial.CEP = pCEP;
            _promotora.EnderecoComercial.Logradouro = pLogradouro.ToUpper();
            _promotora.EnderecoComercial.Numero = pNumeroLogradouro;
            _promotora.EnderecoComercial.Complemento = pComplemento.ToUpper();
            _promotora.EnderecoComercial.Bairro = pBairro.ToUpper();
            _promotora.EnderecoComercial.Cidade = pCidade.ToUpper();
            _promotora.EnderecoComercial.UF = pUF;
            _promotora.TelefoneComercial.DDD = pDDDCom;
            _promotora.TelefoneComercial.NumeroTelefone = pTelefoneCOM;
            _promotora.TelefoneCelular.DDD = pDDDCel;
            _promotora.TelefoneCelular.NumeroTelefone = pTelefoneCEL;
            _promotora.Email = pEmail;
            _promotora.AcessoSomenteConsultas = pAcessoSomenteConsultas;
            _promotora.PossuiConsultaInadimplencia = pPossuiConsultaInadimplencia;
            _promotora.ControlaB1B2B3 = pControlaB1B2B3;
            _promotora.ControlaDUT = pControlaDUT;
            _promotora.DiasDUT = pDiasDUT;
            _promotora.ValorMeta = pValorMeta;
            _promotora.CodigoBanco = pCodigoBanco;
            _promotora.DadosCadastro.UsuarioAlteracao = pLoginAlteracao;
            _promotora.GerenteResponsavel = pGerenteResponsavel;
            _promotora.GerenteResponsavel = pGerenteResponsavel;
            _promotora.DadosCadastro.UsuarioAlteracao = pLoginAlteracao;
            _promotora.Conta.TipoConta = (TipoContaBancaria)pTipoConta;
            _promotora.Conta.Banco = pBanco;
            _promotora.Conta.Agencia = pAgencia;
            _promotora.Conta.ContaCorrente = pContaCorrente;
            _promotora.Conta.DVContaCorrente = pDVContaCorrente;
            _promotora.Conta.NomeConta = pNomeConta;
            _promotora.Conta.CNPJConta = pCNPJConta;
            _promotora.UrlWebHook = pUrlWebHook;
            _promotora.ApiKeyWebHook = pApiKey;
            _promotora.UrlWebHook2 = pUrlWebHook2;
            _promotora.ApiKeyWebHook2 = pApiKey2;
            _promotora.PermiteVisualizarDocumentosInternos = pPermiteVisualizarDocumentosInternos;

            try
            {
                DispatcherPromotora _dispatcher = new DispatcherPromotora();

                _dispatcher.AlterarPromotora(_promotora);
            }
            catch (Exception ex)
            {
                throw new MsgErroException("Erro na alteração da Promotora. " + ex.Message);
            }
        }

        /// <summary>
        /// This overload sends the caller's Promotora as it is: no upper-casing and no
        /// MsgErroException wrapping, so dispatcher exceptions reach the caller with their original
        /// type.
        /// </summary>
        public void AlterarPromotora(Promotora pPromotora)
        {
            if (pPromotora == null)
            {
                throw new ArgumentNullException(nameof(pPromotora));
            }

            DispatcherPromotora dispatcher = new DispatcherPromotora();

            dispatcher.AlterarPromotora(pPromotora);
        }

        public void IncluirObservacaoPromotora(int pCodigoPromotora, string pObservacao, IXTEREN.Acesso.DML.TiposAcesso.TipoSituacao pSituacao, int pUsuarioObs)
        {
            DispatcherPromotora _dispatcher = new DispatcherPromotora();

            _dispatcher.IncluirObservacaoPromotora(pCodigoPromotora, pObservacao, pSituacao, pUsuarioObs);
        }

        public PromotoraObservacoes ConsultarObservacaoPromotora(int pCodigoPromotora, int pCodigoUsuario)
        {
            DispatcherPromotora _dispatcher = new DispatcherPromotora();

            return _dispatcher.ConsultarObservacaoPromotora(pCodigoPromotora, pCodigoUsuario);
        }

        public void AlterarStatus(int pCodigoPromotora, TiposCartao.TipoSituacao pStatus)
        {
            DispatcherPromotora _dispatcher = new DispatcherPromotora();

            _dispatcher.AlterarStatus(pCodigoPromotora, pStatus);
        }
        public Promotoras ConsultarPromotora_ListaPaginada(string pLoginUsuario, int pCodigo, string pFiltroNome, string pFiltroCidade, string pCodigoMatriz, string pFiltroCNPJ, string pNomeFantasia, string pStatus, int pStartRow, int pMaxRows)
        {
            DispatcherPromotora _dispatcher = new DispatcherPromotora();

            return _dispatcher.ConsultarPromotora_ListaPaginada(pLoginUsuario, pCodigo, pFiltroNome, pFiltroCidade, pCodigoMatriz, pFiltroCNPJ, pNomeFantasia, pStatus, pStartRow, pMaxRows);
        }

        public int ConsultarPromotora_QtdListaPaginada(string pLoginUsuario, int pCodigo, string pFiltroNome, string pFiltroCidade, string pCodigoMatriz, string pFiltroCNPJ, string pNomeFantasia, string pStatus)
        {
            DispatcherPromotora _dispatcher = new DispatcherPromotora();

            return _dispatcher.ConsultarPromotora_QtdListaPaginada(pLoginUsuario, pCodigo, pFiltroNome, pFiltroCidade, pCodigoMatriz, pFiltroCNPJ, pNomeFantasia, pStatus);
        }

        public CmssPromotoras ConsultarListaPromotoras()
        {
            DispatcherPromotora _dispatcher = new DispatcherPromotora();

            return _dispatcher.ConsultarListaPromotoras();
        }

        /// <summary>
        /// First logs an extract for AlteracaoCadastroPromotora and passes its code to
        /// ExcluirTabFin along with 0. It then adds each supplied table by IDTabela, all inside one
        /// transaction. An empty list leaves only the ExcluirTabFin call applied. A null list
        /// throws inside the try, so the work is rolled back.
        /// </summary>
        public void AtualizarListaFinanciamentos(int pCodigoPromotora, List<TabFinPromotoras> pTabelasPromotora, string pIPlogado, int pCodigoUsuario)
        {
            DispatcherPromotora _dispatcher = new DispatcherPromotora();
            // This transactional dispatcher uses its parameterless constructor, unlike the
            // structure insert, which is given pDados.
            DispatcherTransacionalIXTEREN _conexao = new DispatcherTransacionalIXTEREN();
            _conexao.AddDispatcher(_dispatcher);

            _conexao.BeginTrans();
            try
            {
                BoExtratoTransacao _boExtrato = new BoExtratoTransacao(IXTEREN.Acesso.DML.TiposAcesso.TipoProduto.Utilitarios);
                Int32 _codigoTransacao = _boExtrato.IncluirExtratoTransacao(pIPlogado, pCodigoUsuario, IXTEREN.Acesso.DML.TiposAcesso.RotinaTransacao.AlteracaoCadastroPromotora);

                _dispatcher.ExcluirTabFin(pCodigoPromotora, 0, _codigoTransacao);
                foreach (TabFinPromotoras _tabela in pTabelasPromotora)
                    _dispatcher.IncluirTabFin(pCodigoPromotora, _tabela.IDTabela);

                _conexao.Commit();
            }
            catch (Exception ex)
            {
                _conexao.Rollback();
                // Any failure is rolled back and rethrown as a plain Exception that carries only
                // the message text.
                throw new Exception("Erro na atualização das Promotoras: " + ex.Message);
            }
        }

        /// <summary>
        /// Satisfies IExtrairDadosCSV by returning the dispatcher's DataSet for the given login.
        /// </summary>
        public DataSet GetDataSetToCSV(string pLoginUsuario)
        {
            DispatcherPromotora _dispatcher = new DispatcherPromotora();

            return _dispatcher.GetDataSetToCSV(pLoginUsuario);
        }
    }
}
