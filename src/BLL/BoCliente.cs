/*
 * Builds Cliente objects from long flat parameter lists, normalising text on the way: names are
 * uppercased and stripped of special characters, bank numbers go through OnlyNr, and postal codes
 * are trimmed. The objects then go to the client dispatcher for insertion or update. Insert and
 * update share one rule: a profession code of zero with a description creates a profession first
 * and stores its new id on the client. The injected dispatchers serve IncluirCliente,
 * AlterarCliente and ConsultarProfissao, while every other method creates its own
 * DispatcherCliente per call. Lookups return dispatcher results as they are, except the CPF base
 * lookup, which falls back to an empty Cliente.
 */
using System;
using static IXTEREN.Padrao.DML.Tipos;
using IXTEREN.Cartao.BLL.Interfaces;
using IXTEREN.Cartao.DAL;
using IXTEREN.Cartao.DML;
using static IXTEREN.Cartao.DML.TiposCartao;
using IXTEREN.Cartao.Interfaces.Models;
using IXTEREN.Padrao.Interfaces;
using IXTEREN.Util;
using Helpers = IXTEREN.Cartao.Integracoes.DataExternalClient.JsonIo.Helpers;
using DML_EXTERNO = IXTEREN.Cartao.Integracoes.DataExternalClient.JsonIo.DML;
using IXTEREN.Cartao.Integracoes.DataExternalClient.BasicCredentials;
using System.Text.Json;
using System.Linq;

namespace IXTEREN.Cartao.BLL
{
    /// <summary>
    /// Instance state is only the two dispatcher references, assigned once in the constructor and
    /// never replaced.
    /// </summary>
    public class BoCliente : IClienteService
    {
        /// <summary>
        /// Used only by IncluirCliente and AlterarCliente; every other client method news up its
        /// own DispatcherCliente, so a dispatcher passed to the internal constructor does not reach
        /// those methods.
        /// </summary>
        private readonly IDispatcherCliente _dspCli;
        /// <summary>
        /// Serves the profession insert inside IncluirCliente and AlterarCliente and the lookup in
        /// ConsultarProfissao.
        /// </summary>
        private readonly IDispatcherProfissoes _dspProfissoes;

        /// <summary>
        /// Chains to the internal constructor with concrete dispatchers, so field assignment
        /// happens in one place.
        /// </summary>
        public BoCliente() : this(new DispatcherCliente(), new DispatcherProfissoes())
        {
        }

        // Construtor que aceita dispatchers
        internal BoCliente(IDispatcherCliente dispatcherCliente, IDispatcherProfissoes dspProfissoes)
        {
            // No null check: a null dispatcher only surfaces as a NullReferenceException when a
            // method that uses it is called.
            _dspCli = dispatcherCliente;
            _dspProfissoes = dspProfissoes;
        }

        /// <summary>
        /// Returns the dispatcher's collection for the login as is; no filtering or sorting happens
        /// here.
        /// </summary>
        public DML.Clientes ObterListaClientes_Login(string pLogin)
        {
            DispatcherCliente dsp = new DispatcherCliente();

            return dsp.ObterListaClientes_Login(pLogin);
        }

        /// <summary>
        /// Returns a collection, not a single client; ConsultarDadosBase_CPF treats a null or empty
        /// result as no match.
        /// </summary>
        public DML.Clientes ConsultarCliente_CPF(String pCPF)
        {
            DispatcherCliente dsp = new DispatcherCliente();
            return dsp.ConsultarCliente_CPF(pCPF);
        }

        public Cliente ConsultarCliente_Beneficio(string pNumeroBeneficio)
        {
            DispatcherCliente dsp = new DispatcherCliente();
            return dsp.ConsultarCliente_Beneficio(pNumeroBeneficio);
        }


        public Cliente ConsultarCliente_Codigo(int pCodigoCliente)
        {
            DispatcherCliente dsp = new DispatcherCliente();
            return dsp.ConsultarCliente_Codigo(pCodigoCliente);
        }

        /// <summary>
        /// Looks up by the history record code, which is a different key from the client code used
        /// in ConsultarCliente_Codigo.
        /// </summary>
        public Cliente ConsultarClienteHistorico_Codigo(int pCodigoHistoricoCliente)
        {
            DispatcherCliente dsp = new DispatcherCliente();
            return dsp.ConsultarClienteHistorico_Codigo(pCodigoHistoricoCliente);
        }

        public Cliente ConsultarCliente_Proposta(int pNumeroProposta)
        {
            DispatcherCliente dsp = new DispatcherCliente();
            return dsp.ConsultarCliente_Proposta(pNumeroProposta);
        }


        /// <summary>
        /// Builds a Cliente from the arguments and writes it either to the regular client record or
        /// to the client history, depending on pIncluirHistorico. It returns the dispatcher's
        /// integer unchanged. The optional pMatriculaInstituidor and pAposentado default to null
        /// and are stored as given.
        /// </summary>
        public int IncluirCliente(bool pIncluirHistorico, String pNomeCliente, String pNomeClienteCartao, TipoPessoa pTipoPessoa, String pCPF, DateTime pDataNascimento, string pRG, DateTime pDtEmissao, string pLocalEmissao, string pUFEmissao, string pCidadeNatal, string pUFNatal,
            Sexo pSexo, EstadoCivil pEstadoCivil, TipoResidencia pTipoResidencia, string pTempoResidencia, Boolean pPossuiCNH, string pNomePai, string pNomeMae,
            NaturezaOcupacao pNaturezaOcupacao, string pEmpresa, DateTime pDataAdmissao, int pCodigoProfissao, string pDescricaoProfissao, string pCargo, string pCNPJEmpresa, double pRenda, double pOutrasRendas, string pNumeroBeneficio, string pIdentificadorMargem, string pMesAnoContraCheque,
            String pNomeRef1, String pDDDRef1, String pFoneRef1, String pNomeRef2, String pDDDRef2, String pFoneRef2, TipoConta pTipoConta, String pBanco, String pAgencia, String pConta, String pContaDV,
            String pNomeConjuge, String pCPFConjuge, String pRGConjuge, DateTime pDtNascConjuge, double pRendaConjuge, String pEmail, String pRamoAtividade, TipoInstalacao pTipoInstalacao,
            Enderecos pEnderecos, Telefones pTelefones, string pLoginCadastro, string pCpfRepresentanteLegal, string pNomeRepresentanteLegal,
            string pMatriculaInstituidor = null, bool? pAposentado=null)
        {
            Cliente oCliente = new Cliente();


            // Each name is null-coalesced to empty before ToUpper, so a null argument is stored as
            // an empty string rather than null and never throws. For example, "maria" becomes
            // "MARIA" before special characters are removed.
            oCliente.DadosCliente.NomeCliente = Caracter.RemoverCaracteresEspeciais((pNomeCliente??"").ToUpper());
            oCliente.DadosCliente.NomeClienteCartao = Caracter.RemoverCaracteresEspeciais((pNomeClienteCartao ?? "").ToUpper());

            // An unset person type (tpNone) is forced to tpFisica before assignment, so every
            // client inserted here carries a concrete person type.
            if (pTipoPessoa == TipoPessoa.tpNone)
            {
                // OOppss!! se não me informou o tipo de pessoa, natural ou jurídica
                // informo que é pessoa física (por enquanto). Portanto força o pTipoPessoa para ser pessoa física = TipoPessoa.tpFisica
                pTipoPessoa = TipoPessoa.tpFisica;
            }
          
            oCliente.DadosCliente.TipoPessoa = pTipoPessoa;
            // CPF, RG and the issue fields are stored exactly as received; unlike the bank fields
            // below, no digit filtering is applied.
            oCliente.DadosCliente.CPF = pCPF;
            oCliente.DadosCliente.DataNascimento = pDataNascimento;
            oCliente.DadosCliente.Registro.Numero = pRG;
            oCliente.DadosCliente.Registro.DataEmissao = pDtEmissao;
            oCliente.DadosCliente.Registro.LocalEmissao = pLocalEmissao;
            oCliente.DadosCliente.Registro.UFEmissao = pUFEmissao;
            oCliente.DadosCliente.CidadeNatal = Caracter.RemoverCaracteresEspeciais((pCidadeNatal ?? "").ToUpper());
            oCliente.DadosCliente.UFNatal = pUFNatal;
            oCliente.DadosCliente.Sexo = pSexo;
            oCliente.DadosCliente.EstadoCivil = pEstadoCivil;
            oCliente.DadosCliente.TipoResidencia = pTipoResidencia;
            oCliente.DadosCliente.TempoResidencia = pTempoResidencia;
            oCliente.DadosCliente.NomePai = Caracter.RemoverCaracteresEspeciais((pNomePai ?? "").ToUpper());
            oCliente.DadosCliente.NomeMae = Caracter.RemoverCaracteresEspeciais((pNomeMae ?? "").ToUpper());
            oCliente.DadosCliente.PossuiCNH = pPossuiCNH;
            oCliente.DadosCliente.DadosEmpresa.NaturezaOcupacao = pNaturezaOcupacao;
            oCliente.DadosCliente.DadosEmpresa.NomeEmpresa = Caracter.RemoverCaracteresEspeciais((pEmpresa ?? "").ToUpper());
            oCliente.DadosCliente.DadosEmpresa.DataAdmissao = pDataAdmissao;
            // Profession rule: code 0 with a non-blank description inserts a profession under the
            // occupation converted by TiposCartao.ConverterNaturezaOcupacao and uses the returned
            // id. Any other case keeps the given code and leaves DescricaoProfissao unset,
            // including code 0 with a blank description. Example: code 0 and "PEDREIRO" yields the
            // new id, say 57; code 12 with "PEDREIRO" keeps 12 and ignores the text.
            if (pCodigoProfissao == 0 && !String.IsNullOrWhiteSpace(pDescricaoProfissao))
            {
                // Se pCodigoProfissao for igual a zero. codigo que é passado como parametno  (zero),
                // e foi informado algo na descrição da profissão (que for passada como parametro) para as regras que eu conheço deste método
                // deve ser incluída uma nova profissão na tabela apropriada. E neste caso, devo passar associar na classe cliente
                // na DML.Cliente a propriedade CodigoProfissao e DescricaoProfissao

                int result = _dspProfissoes.IncluirProfissao(TiposCartao.ConverterNaturezaOcupacao(pNaturezaOcupacao),pDescricaoProfissao, string.Empty, string.Empty);// Inclui profissao e retorna id gerado
                // The profession is written before the client; nothing in this method removes it
                // if the client insert then fails.
                oCliente.DadosCliente.DadosEmpresa.CodigoProfissao = result;
                oCliente.DadosCliente.DadosEmpresa.DescricaoProfissao = pDescricaoProfissao;
                oCliente.DadosCliente.DadosEmpresa.Cargo = Caracter.RemoverCaracteresEspeciais((pCargo ?? "").ToUpper());
            }
            else
            {
                oCliente.DadosCliente.DadosEmpresa.CodigoProfissao = pCodigoProfissao;
                oCliente.DadosCliente.DadosEmpresa.Cargo = Caracter.RemoverCaracteresEspeciais((pCargo ?? "").ToUpper());
            }
            oCliente.DadosCliente.DadosEmpresa.CNPJ = pCNPJEmpresa;
            oCliente.DadosCliente.DadosEmpresa.Renda = pRenda;
            oCliente.DadosCliente.DadosEmpresa.OutrasRendas = pOutrasRendas;
            // MatriculaInstituidor and Aposentado are stored as given, null included, with no
            // normalisation.
            oCliente.DadosCliente.DadosEmpresa.MatriculaInstituidor = pMatriculaInstituidor;
            
            // para a inclusão de cliente, estou inserindo mais uma informação... aposentado :)
            oCliente.DadosCliente.Aposentado = pAposentado;

            // On insert the benefit number passes through Caracter.ManterCaracteresASCII, whereas
            // AlterarCliente stores it raw. The same number can therefore be stored differently
            // depending on which path wrote it.
            oCliente.DadosCliente.DadosEmpresa.NumeroBeneficio = Caracter.ManterCaracteresASCII(pNumeroBeneficio);
            oCliente.DadosCliente.DadosEmpresa.IdentificadorMargem = pIdentificadorMargem;
            oCliente.DadosCliente.DadosEmpresa.MesAno_ContraCheque = pMesAnoContraCheque;

            // Reference names get the same null-to-empty, uppercase and special-character cleanup
            // as the client's own names; the DDD and phone fields are kept as given.
            oCliente.NomeRef1 = Caracter.RemoverCaracteresEspeciais((pNomeRef1 ?? "").ToUpper());
            oCliente.DDDRef1 = pDDDRef1;
            oCliente.FoneRef1 = pFoneRef1;
            oCliente.NomeRef2 = Caracter.RemoverCaracteresEspeciais((pNomeRef2 ?? "").ToUpper());
            oCliente.DDDRef2 = pDDDRef2;
            oCliente.FoneRef2 = pFoneRef2;

            oCliente.ReferenciaBancaria.TipoConta = pTipoConta;
            // Bank number, agency and account go through Caracter.OnlyNr, while the account check
            // digit is stored untouched, so punctuation there is kept.
            oCliente.ReferenciaBancaria.NumeroBanco = Caracter.OnlyNr(pBanco);
            oCliente.ReferenciaBancaria.Agencia = Caracter.OnlyNr(pAgencia);
            oCliente.ReferenciaBancaria.Conta = Caracter.OnlyNr(pConta);
            oCliente.ReferenciaBancaria.DVConta = pContaDV;

            oCliente.DadosConjuge.NomeConjuge = Caracter.RemoverCaracteresEspeciais((pNomeConjuge ?? "").ToUpper());
            oCliente.DadosConjuge.CPFConjuge = pCPFConjuge;
            oCliente.DadosConjuge.RGConjuge = pRGConjuge;
            oCliente.DadosConjuge.DataNascimentoConjuge = pDtNascConjuge;
            oCliente.DadosConjuge.RendaConjuge = pRendaConjuge;
            oCliente.DadosCliente.Email  = pEmail;
            oCliente.DadosCliente.RamoAtividade = pRamoAtividade;
            oCliente.DadosCliente.TipoInstalacao = pTipoInstalacao;
            // Only the inclusion user is recorded; AlterarCliente fills UsuarioAlteracao instead.
            oCliente.DadosCliente.DadosCadastro.UsuarioInclusao = pLoginCadastro;

            // Representative fields pass through Converter.NullToString here. AlterarCliente
            // assigns them directly, so a null stays null on update.
            oCliente.DadosCliente.CpfRepresentanteLegal = Converter.NullToString(pCpfRepresentanteLegal);
            oCliente.DadosCliente.NomeRepresentanteLegal = Converter.NullToString(pNomeRepresentanteLegal);

            // esta rotina tira os espaços do início e do fim do cep do cliente.
            if (pEnderecos != null)
            {
                // Trims each CEP in place on the caller's Enderecos objects, so the caller sees
                // the trimmed values too; null or blank CEPs are skipped. Example: " 12345678 "
                // becomes "12345678". A null pEnderecos skips the loop and is stored as null.
                for (int I = 0; I < pEnderecos.Count; I++)
                {
                    if (!string.IsNullOrWhiteSpace(pEnderecos[I].CEP))
                    {
                        pEnderecos[I].CEP = pEnderecos[I].CEP.Trim();
                    }
                }
            }

            // The caller's Enderecos and Telefones collections are attached by reference; nothing
            // is copied.
            oCliente.DadosCliente.Enderecos = pEnderecos;
            oCliente.DadosCliente.Telefones = pTelefones;
            // External id and key start empty; in this class they are filled only through
            // AtualizarClienteIDExterno and AtualizarClienteChaveExterna.
            oCliente.IDExterno = string.Empty;
            oCliente.ChaveExterna = string.Empty;

            // Both branches use the injected dispatcher and return its integer result unchanged.
            if (!pIncluirHistorico)
            {
                // Aqui vai a inclusão normal da tabela de cliente... e não no histórico
                return _dspCli.IncluirCliente(oCliente);
            }
            else
            {
                // Aqui vai a inclusão no histórico do cliente
                return _dspCli.IncluirHistoricoCliente(oCliente);
            }
        }

        /// <summary>
        /// Rebuilds a full Cliente for pCodigoCliente and sends it to the injected dispatcher's
        /// AlterarCliente. It mirrors IncluirCliente, but it has no history branch, does not set
        /// person type, CPF, IDExterno or ChaveExterna, and returns nothing. The representative
        /// parameters come name first, then CPF, which is the reverse of IncluirCliente.
        /// </summary>
        public void AlterarCliente(Int32 pCodigoCliente, String pNomeCliente, String pNomeClienteCartao, DateTime pDataNascimento, string pRG, DateTime pDtEmissao, string pLocalEmissao, string pUFEmissao, string pCidadeNatal, string pUFNatal,
            Sexo pSexo, EstadoCivil pEstadoCivil, TipoResidencia pTipoResidencia, string pTempoResidencia, Boolean pPossuiCNH, string pNomePai, string pNomeMae,
            NaturezaOcupacao pNaturezaOcupacao, string pEmpresa, DateTime pDataAdmissao, int pCodigoProfissao, string pDescricaoProfissao, string pCargo, string pCNPJEmpresa, double pRenda, double pOutrasRendas, string pNumeroBeneficio,
            string pIdentificadorMargem, string pMesAnoContraCheque, String pNomeRef1, String pDDDRef1, String pFoneRef1, String pNomeRef2, String pDDDRef2, String pFoneRef2, TipoConta pTipoConta, String pBanco, String pAgencia, String pConta, String pContaDV,
            String pNomeConjuge, String pCPFConjuge, String pRGConjuge, DateTime pDtNascConjuge, double pRendaConjuge, String pEmail, String pRamoAtividade, TipoInstalacao pTipoInstalacao,
            Enderecos pEnderecos, Telefones pTelefones, string pLoginAlteracao, string pNomeRepresentanteLegal, string pCPFRepresentanteLegal, string pMatriculaInstituidor, bool? pAposentado = null)
        {
            Cliente oCliente = new Cliente();


            oCliente.CodigoCliente = pCodigoCliente;
            oCliente.DadosCliente.NomeCliente = Caracter.RemoverCaracteresEspeciais((pNomeCliente ?? "").ToUpper());
            oCliente.DadosCliente.NomeClienteCartao = Caracter.RemoverCaracteresEspeciais((pNomeClienteCartao ?? "").ToUpper());
            oCliente.DadosCliente.DataNascimento = pDataNascimento;
            oCliente.DadosCliente.Registro.Numero = pRG;
            oCliente.DadosCliente.Registro.DataEmissao = pDtEmissao;
            oCliente.DadosCliente.Registro.LocalEmissao = pLocalEmissao;
            oCliente.DadosCliente.Registro.UFEmissao = pUFEmissao;
            oCliente.DadosCliente.CidadeNatal = Caracter.RemoverCaracteresEspeciais((pCidadeNatal ?? "").ToUpper());
            oCliente.DadosCliente.UFNatal = pUFNatal;
            oCliente.DadosCliente.Sexo = pSexo;
            oCliente.DadosCliente.EstadoCivil = pEstadoCivil;
            oCliente.DadosCliente.TipoResidencia = pTipoResidencia;
            oCliente.DadosCliente.TempoResidencia = pTempoResidencia;
            oCliente.DadosCliente.NomePai = Caracter.RemoverCaracteresEspeciais((pNomePai ?? "").ToUpper());
            oCliente.DadosCliente.NomeMae = Caracter.RemoverCaracteresEspeciais((pNomeMae ?? "").ToUpper());
            oCliente.DadosCliente.PossuiCNH = pPossuiCNH;
            oCliente.DadosCliente.DadosEmpresa.NaturezaOcupacao = pNaturezaOcupacao;
            oCliente.DadosCliente.DadosEmpresa.NomeEmpresa = Caracter.RemoverCaracteresEspeciais((pEmpresa ?? "").ToUpper());
            oCliente.DadosCliente.DadosEmpresa.DataAdmissao = pDataAdmissao;
            // As in inclusion, a new profession is created only when the code is zero and a
            // description was given.
            if (pCodigoProfissao == 0 && !String.IsNullOrWhiteSpace(pDescricaoProfissao))
            {
                // Se pCodigoProfissao for igual a zero. Significa que a profissão não possui registro, logo deve ser incluída. Recorde que ao "tentar" atualizar o cliente, eu
                // tenho que incluir uma nova profissão, portanto devo atualizar as informações do cliente no que for necessário. 

                int result = _dspProfissoes.IncluirProfissao(TiposCartao.ConverterNaturezaOcupacao(pNaturezaOcupacao), pDescricaoProfissao, string.Empty, string.Empty); // Inclui profissao e retorna id gerado

                oCliente.DadosCliente.DadosEmpresa.CodigoProfissao = result; ;
                oCliente.DadosCliente.DadosEmpresa.DescricaoProfissao = pDescricaoProfissao;
                oCliente.DadosCliente.DadosEmpresa.Cargo = Caracter.RemoverCaracteresEspeciais((pCargo ?? "").ToUpper());
            }
            else
            {
                oCliente.DadosCliente.DadosEmpresa.CodigoProfissao = pCodigoProfissao;
                oCliente.DadosCliente.DadosEmpresa.Cargo = Caracter.RemoverCaracteresEspeciais((pCargo ?? "").ToUpper());
            }
            oCliente.DadosCliente.DadosEmpresa.CNPJ = pCNPJEmpresa;
            oCliente.DadosCliente.DadosEmpresa.Renda = pRenda;
            oCliente.DadosCliente.DadosEmpresa.OutrasRendas = pOutrasRendas;
            // The benefit number is assigned as received, without the ASCII filter applied on
            // insert.
            oCliente.DadosCliente.DadosEmpresa.NumeroBeneficio = pNumeroBeneficio;
            oCliente.DadosCliente.DadosEmpresa.MatriculaInstituidor = pMatriculaInstituidor;

            // para uma alteração de cliente, estou inserindo mais uma informação... aposentado :)
            oCliente.DadosCliente.Aposentado = pAposentado;

            oCliente.DadosCliente.DadosEmpresa.IdentificadorMargem = pIdentificadorMargem;
            oCliente.DadosCliente.DadosEmpresa.MesAno_ContraCheque = pMesAnoContraCheque;

            oCliente.NomeRef1 = Caracter.RemoverCaracteresEspeciais((pNomeRef1 ?? "").ToUpper());
            oCliente.DDDRef1 = pDDDRef1;
            oCliente.FoneRef1 = pFoneRef1;
            oCliente.NomeRef2 = Caracter.RemoverCaracteresEspeciais((pNomeRef2 ?? "").ToUpper());
            oCliente.DDDRef2 = pDDDRef2;
            oCliente.FoneRef2 = pFoneRef2;

            oCliente.ReferenciaBancaria.TipoConta = pTipoConta;
            oCliente.ReferenciaBancaria.NumeroBanco = Caracter.OnlyNr(pBanco);

            oCliente.ReferenciaBancaria.Agencia = Caracter.OnlyNr(pAgencia);
            oCliente.ReferenciaBancaria.Conta = Caracter.OnlyNr(pConta);
            oCliente.ReferenciaBancaria.DVConta = pContaDV;

            oCliente.DadosConjuge.NomeConjuge = Caracter.RemoverCaracteresEspeciais((pNomeConjuge ?? "").ToUpper());
            oCliente.DadosConjuge.CPFConjuge = pCPFConjuge;
            oCliente.DadosConjuge.RGConjuge = pRGConjuge;
            oCliente.DadosConjuge.DataNascimentoConjuge = pDtNascConjuge;
            oCliente.DadosConjuge.RendaConjuge = pRendaConjuge;
            oCliente.DadosCliente.Email = pEmail;
            oCliente.DadosCliente.RamoAtividade = pRamoAtividade;
            oCliente.DadosCliente.TipoInstalacao = pTipoInstalacao;

            // Only the alteration user is set; the inclusion user is left to whatever the
            // dispatcher keeps.
            oCliente.DadosCliente.DadosCadastro.UsuarioAlteracao = pLoginAlteracao;
            // Assigned directly, without Converter.NullToString, so null arguments reach the
            // dispatcher as null.
            oCliente.DadosCliente.NomeRepresentanteLegal = pNomeRepresentanteLegal;
            oCliente.DadosCliente.CpfRepresentanteLegal = pCPFRepresentanteLegal;



            // esta rotina tira os espaços do início e do fim do cep do cliente.
            if (pEnderecos != null)
            {
                // Same in-place CEP trim as on insert, again changing the caller's address
                // objects.
                for (int I = 0; I < pEnderecos.Count; I++)
                {
                    if (!string.IsNullOrWhiteSpace(pEnderecos[I].CEP))
                    {
                        pEnderecos[I].CEP = pEnderecos[I].CEP.Trim();
                    }
                }
            }

            oCliente.DadosCliente.Enderecos = pEnderecos;
            oCliente.DadosCliente.Telefones = pTelefones;

            
            // Persists through the injected dispatcher, so a dispatcher given to the internal
            // constructor is used here.
            _dspCli.AlterarCliente(oCliente);
        }

        /// <summary>
        /// A narrow update of basic personal fields; unlike AlterarCliente, the name fields are
        /// passed without uppercasing or character cleanup.
        /// </summary>
        public void AtualizarClienteDadosBasicos(Int32 pCodigoCliente, String pNomeCliente, DateTime pDataNascimento,
                                                  Sexo pSexo, String pNomePai, String pNomeMae, string pUsuario)
        {
            DispatcherCliente dsp = new DispatcherCliente();

            dsp.AtualizarClienteDadosBasicos(pCodigoCliente, pNomeCliente, pDataNascimento, pSexo, pNomePai,
                                            pNomeMae, pUsuario);
        }

        /// <summary>
        /// The bank fields go straight to the dispatcher here, without the OnlyNr filtering that
        /// IncluirCliente and AlterarCliente apply.
        /// </summary>
        public void AtualizarDadosBancarios(Int32 pCodigoCliente, TipoConta pTipoConta, String pNrBanco, String pAgencia, String pConta,
                                             String pContaDV, string pLoginUsuario)
        {
            DispatcherCliente dsp = new DispatcherCliente();
            dsp.AtualizarDadosBancarios(pCodigoCliente, pTipoConta, pNrBanco, pAgencia, pConta, pContaDV, pLoginUsuario);
        }

        /// <summary>
        /// Works as a replace. It deletes the client's address of this type first, so the insert
        /// does not add to an existing one. The two calls are separate and nothing here restores
        /// the deleted address if the insert fails. Latitude and longitude are strings.
        /// </summary>
        public void IncluirEnderecoCliente(Int32 pCodigoCliente, TipoEndereco pTipoEndereco, String pCEP,
            String pLogradouro, String pNumero, String pComplemento, String pBairro,
             String pCidade, String pUF, String pLatitude, String pLongitude)
        {
            DispatcherCliente dsp = new DispatcherCliente();
            dsp.ExcluirEnderecoCliente(pCodigoCliente, pTipoEndereco);
            dsp.IncluirEnderecoCliente(pCodigoCliente, pTipoEndereco, pCEP, pLogradouro, pNumero, pComplemento, pBairro,
                                        pCidade, pUF, pLatitude, pLongitude);
        }


        /// <summary>
        /// Each of the two setters below writes one external field for an existing client code; the
        /// values are not validated.
        /// </summary>
        public void AtualizarClienteIDExterno(Int32 pCodigoCliente, String pIDExterno)
        {
            DispatcherCliente dsp = new DispatcherCliente();
            dsp.AtualizarClienteIDExterno(pCodigoCliente, pIDExterno);
        }

        public void AtualizarClienteChaveExterna(Int32 pCodigoCliente, String pChaveExterna)
        {
            DispatcherCliente dsp = new DispatcherCliente();
            dsp.AtualizarClienteChaveExterna(pCodigoCliente, pChaveExterna);
        }

        /// <summary>
        /// The address is identified by client code, CEP and number, and only its coordinates are
        /// changed; the CEP is not trimmed here, unlike on insert and update.
        /// </summary>
        public void AlterarEnderecoLatLgn(Int32 pCodigoCliente, String pCep, String pNumero, String pLatitude, String pLongitude)
        {
            DispatcherCliente dsp = new DispatcherCliente();
            dsp.AlterarEnderecoLatLgn(pCodigoCliente, pCep, pNumero, pLatitude, pLongitude);
        }

        /// <summary>
        /// Uses the injected profession dispatcher, the same one that creates professions during
        /// insert and update.
        /// </summary>
        public IProfissao ConsultarProfissao(int pCodigoProfissao)
        {
            return _dspProfissoes.Consultar(pCodigoProfissao);
        }

        public void ValidarCadastroCliente(int pCodigoCliente, int pNumeroProposta, int pCodigoUsuario)
        {
            DispatcherCliente dsp = new DispatcherCliente();
            dsp.ValidarCadastroCliente(pCodigoCliente, pNumeroProposta, pCodigoUsuario);
        }

        /// <summary>
        /// Builds a minimal Cliente that carries only the two codes, the name and the CPF.
        /// pNomeCliente must not be null, because ToUpper is called on it without coalescing.
        /// Returns the dispatcher's integer result.
        /// </summary>
        public int IncluirAtualizacaoCliente(int pCodigoCliente, int pCodigoHistoricoCliente, string pNomeCliente, string pCPF, TipoSituacaoProposta pStatusCadastro, string pLoginUsuario)
        {
            DispatcherCliente dsp = new DispatcherCliente();

            Cliente lCliente = new Cliente();
            lCliente.CodigoCliente = pCodigoCliente;
            lCliente.CodigoHistoricoCliente = pCodigoHistoricoCliente;
            lCliente.DadosCliente.NomeCliente = pNomeCliente.ToUpper();
            lCliente.DadosCliente.CPF = pCPF;

            return dsp.IncluirAtualizacaoCliente(lCliente, pStatusCadastro, pLoginUsuario);
        }

        /// <summary>
        /// Filters the registration updates by CPF and status; the collection comes back from the
        /// dispatcher unchanged.
        /// </summary>
        public ClientesAtualizacao ConsultarAtualizacoesCliente(string pCPF, TipoSituacaoProposta pStatusCadastro)
        {
            DispatcherCliente dsp = new DispatcherCliente();
            return dsp.ConsultarAtualizacoesCliente(pCPF, pStatusCadastro);
        }

        public void AlterarStatusAtualizacaoCadastral(int pID, TipoSituacaoProposta pStatusCadastro, string pLoginUsuario)
        {
            DispatcherCliente dsp = new DispatcherCliente();
            dsp.AlterarStatusAtualizacaoCadastral(pID, pStatusCadastro, pLoginUsuario);
        }

        /// <summary>
        /// Approval is a separate call from AlterarStatusAtualizacaoCadastral and takes no status
        /// argument; the dispatcher decides what approving sets.
        /// </summary>
        public void AprovarAtualizacaoCadastral(int pID, string pLoginUsuario)
        {
            DispatcherCliente dsp = new DispatcherCliente();
            dsp.AprovarAtualizacaoCadastral(pID, pLoginUsuario);
        }

        public PropostaDocumentos ConsultarDocumentosCliente(string pCPF)
        {
            DispatcherCliente dsp = new DispatcherCliente();
            return dsp.ConsultarDocumentosCliente(pCPF);
        }

        /// <summary>
        /// Calls the same dispatcher method as ConsultarDocumentosCliente, using the overload that
        /// also filters by document type.
        /// </summary>
        public PropostaDocumentos ConsultarDocumentosProposta(string pCPF, Padrao.Tipos.TipoDocumento pTipoDocumento)
        {
            DispatcherCliente dsp = new DispatcherCliente();
            return dsp.ConsultarDocumentosCliente(pCPF, pTipoDocumento);
        }

        /// <summary>
        /// Records only the file's metadata (name, type, extension, size and user) against the CPF;
        /// no file content passes through here.
        /// </summary>
        public void IncluirDocumento(string pCPF, string pNomeArquivo, Padrao.Tipos.TipoDocumento pTipoDocumento, string pExtensao, int pTamanho, int pCodigoUsuario)
        {
            DispatcherCliente dsp = new DispatcherCliente();
            dsp.IncluirDocumento(pCPF, pNomeArquivo, pTipoDocumento, pExtensao, pTamanho, pCodigoUsuario);
        }

        public void ExcluirDocumento(int pIDArquivo, int pCodigoUsuario)
        {
            DispatcherCliente dsp = new DispatcherCliente();
            dsp.ExcluirDocumento(pIDArquivo, pCodigoUsuario);
        }


        public void GravarIdEnderecoBMP(int pCodigoCliente, string pIDEndereco)
        {
            DispatcherCliente dsp = new DispatcherCliente();
            dsp.GravarIdEnderecoBMP(pCodigoCliente, pIDEndereco);
        }

        /// <summary>
        /// Returns the dispatcher's integer for the copied registration. The name, benefit,
        /// instituidor, birth date, pay-slip month and margin identifier are passed in as new
        /// values; the login is passed along with them.
        /// </summary>
        public int CopiarCadastroCliente(int pCodigoCliente, string pNomeCliente, string pNumeroBeneficio, string pMatriculaInstituidor, DateTime pDataNascimento,
            string pMesAnoContraCheque, string pIdentificadorMargem, string pLoginusuario)
        {
            DispatcherCliente dsp = new DispatcherCliente();
            return dsp.CopiarCadastroCliente(pCodigoCliente, pNomeCliente, pNumeroBeneficio, pMatriculaInstituidor, pDataNascimento, pMesAnoContraCheque, pIdentificadorMargem, pLoginusuario);
        }

        /// <summary>
        /// retorna DML de Cliente que implementa interface IBaseCliente do Ixteren.Padrao
        /// </summary>
        public IBaseCliente ConsultarDadosBase_Codigo(int codigoCliente) => ConsultarCliente_Codigo(codigoCliente);
        /// <summary>
        /// Never returns null, unlike ConsultarDadosBase_Codigo, which returns whatever
        /// ConsultarCliente_Codigo gives. A null or empty collection yields a new empty Cliente,
        /// and several matches yield only the first.
        /// </summary>
        public IBaseCliente ConsultarDadosBase_CPF(string cpfCliente)
        {
            var cliente = ConsultarCliente_CPF(cpfCliente);
            return cliente?.Count > 0 ? cliente.First() : new Cliente();
        }


    }
}
