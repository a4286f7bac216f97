/*
 * Maps client records between the Cliente model and positional stored-procedure calls made through
 * AcessoTabelasIXTEREN. Writes pack model fields into object arrays in the exact order each
 * procedure expects. Reads turn DataSet rows into Cliente, ClienteAtualizacao and
 * PropostaDocumento objects through private row mappers. Lookups by code or proposal run the main
 * query first and, only when it returns a row, two more queries for addresses and phones, then
 * hand all three results to a mapper. Inserts run the main procedure first, read the new code back
 * from the last slot of the ref array, and only then insert addresses and phones under that code.
 * Current and historical clients use parallel procedures and mappers that differ in column
 * prefixes and in a few fields.
 */
using IXTEREN.Cartao.BLL;
using IXTEREN.Cartao.DML;
using IXTEREN.Padrao.Interfaces;
using IXTEREN.Padrao.Tipos;
using IXTEREN.Util;
using IXTEREN.Util.Tipos;
using System;
using System.Data;
using static IXTEREN.Cartao.DML.TiposCartao;

namespace IXTEREN.Cartao.DAL
{
    /// <summary>
    /// Declares no fields of its own besides the procedure-name constants, and every method builds
    /// a fresh argument array. Calls therefore depend on each other only through the database rows
    /// they create, such as the client code returned by IncluirCliente and later passed to the
    /// update methods.
    /// </summary>
    internal class DispatcherCliente : DispatcherBaseJD, IDispatcherCliente
    {
        /// <summary> Procedure para criar novo cliente/contrato</summary>
        private const string PROC_CLIENTE_INCLUIR = "IXTEREN_SP_CLIENTE_INCLUIR_V10";
        /// <summary> Procedure para alterar cliente/contrato</summary>
        private const string PROC_CLIENTE_ALTERAR = "IXTEREN_SP_CLIENTE_ALTERAR_V10";
        /// <summary> Procedure para alterar IDExterno do cliente</summary>
        private const string PROC_CLIENTE_ATUALIZAR_IDEXT = "IXTEREN_SP_CLIENTE_ATUALIZAR_IDEXT";
        /// <summary> Procedure para alterar a chave externa do cliente</summary>
        private const string PROC_CLIENTE_ATUALIZAR_CHAVEEXT = "IXTEREN_SP_CLIENTE_ATUALIZAR_CHAVEEXT";
        /// <summary> Procedure para atualizar dados basicos do cliente</summary>
        private const string PROC_CLIENTE_ATUALIZAR_DADOSBASICOS = "IXTEREN_SP_CLIENTE_ATUALIZAR_DADOSBASICOS_V2";
        /// <summary> Procedure para atualizar dados bancarios do cliente</summary>
        private const string PROC_CLIENTE_ATUALIZAR_DADOSBANCARIOS = "IXTEREN_SP_CLIENTE_ATUALIZAR_DADOSBANCARIOS";

        /// <summary> Procedure para criar novo endereco de cliente/contrato</summary>
        private const string PROC_CLIENTE_ENDERECO_INCLUIR = "IXTEREN_SP_CLIENTE_ENDERECOINCLUIR_V2";
        /// <summary> Procedure para criar novo telefone de cliente/contrato</summary>
        private const string PROC_CLIENTE_TELEFONE_INCLUIR = "IXTEREN_SP_CLIENTE_TELEFONEINCLUIR_V3";
        /// <summary> Procedure para excluir endereco de cliente/contrato</summary>
        private const string PROC_CLIENTE_ENDERECO_EXCLUIR = "IXTEREN_SP_CLIENTE_ENDERECOEXCLUIR_V2";
        /// <summary> Procedure para excluir telefone de cliente/contrato</summary>
        private const string PROC_CLIENTE_TELEFONE_EXCLUIR = "IXTEREN_SP_CLIENTE_TELEFONEEXCLUIR_V2";
        /// <summary> Procedure para atualizar Latitude e Longitude</summary>
        private const string PROC_CLIENTE_ENDERECO_ALTERAR_LATLGN = "IXTEREN_SP_CLIENTE_ENDERECO_ALTERAR_LATLGN";
        /// <summary> Procedure para gravar ID endereco Servico BMP</summary>
        private const string PROC_CLIENTE_ENDERECO_ATUALIZAR_ID_BMP = "IXTEREN_SP_CLIENTE_ENDERECO_ATUALIZAR_ID_BMP_V1";

        /// <summary> Procedure para consultar cliente por CPF</summary>
        private const string PROC_CLIENTE_CONSULTAR_CPF = "IXTEREN_SP_CLIENTECONSULTA_CPF_V5";
        /// <summary> Procedure para consultar cliente por beneficio</summary>
        private const string PROC_CLIENTE_CONSULTAR_BENEFICIO = "IXTEREN_SP_CLIENTECONSULTA_BENEFICIO_V6";
        /// <summary> Procedure para consultar cliente por codigo</summary>
        private const string PROC_CLIENTE_CONSULTAR_CODIGO = "IXTEREN_SP_CLIENTECONSULTA_CODIGO_V5";
        /// <summary> Procedure para consultar cliente por proposta</summary>
        private const string PROC_CLIENTE_CONSULTAR_PROPOSTA = "IXTEREN_SP_CLIENTECONSULTA_PROPOSTA_V5";
        /// <summary> Procedure para consultar endereco do cliente por codigo</summary>
        private const string PROC_CLIENTE_ENDERECO_CONSULTAR_CODIGO = "IXTEREN_SP_CLIENTE_ENDERECOCONSULTA_CODIGO";
        /// <summary> Procedure para consultar telefone do cliente por codigo</summary>
        private const string PROC_CLIENTE_TELEFONE_CONSULTAR_CODIGO = "IXTEREN_SP_CLIENTE_TELEFONECONSULTA_CODIGO";
        /// <summary> Procedure para consultar lista de cliente por Login</summary>
        private const string PROC_CLIENTE_LISTA_LOGIN = "IXTEREN_SP_LISTACLIENTES_LOGIN_V4";
        /// <summary> Procedure para validar o cadastro do cliente</summary>
        private const string PROC_CLIENTE_VALIDAR_CADASTRO = "IXTEREN_SP_CLIENTE_VALIDAR_CADASTRO_V3";

        /// <summary> Procedure para inclusao de cadastro em atualizacao cadastral</summary>
        private const string PROC_CLIENTE_ATUALIZACAO_INCLUIR = "IXTEREN_SP_CLIENTE_ATUALIZACAO_INCLUIR";
        /// <summary> Procedure para consultar atualizacao cadastral</summary>
        private const string PROC_CLIENTE_ATUALIZACAO_CONSULTAR = "IXTEREN_SP_CLIENTE_ATUALIZACAO_CONSULTAR";
        /// <summary> Procedure para atualizar status da atualizacao cadastral</summary>
        private const string PROC_CLIENTE_ATUALIZACAO_STATUS = "IXTEREN_SP_CLIENTE_ATUALIZACAO_STATUS";
        /// <summary> Procedure para aprovar atualizacao cadastral</summary>
        private const string PROC_CLIENTE_ATUALIZACAO_APROVAR = "IXTEREN_SP_CLIENTE_ATUALIZACAO_APROVAR_V3";

        /// <summary> Procedure para inclusao de cliente fisico historico</summary>
        private const string PROC_CLIENTE_HISTORICO_INCLUIR = "IXTEREN_SP_CLIENTE_HISTORICO_INCLUIR_V7";
        /// <summary> Procedure para criar novo endereco historico de cliente/contrato</summary>
        private const string PROC_CLIENTE_HISTORICO_ENDERECO_INCLUIR = "IXTEREN_SP_CLIENTE_HISTORICO_ENDERECOINCLUIR_V2";
        /// <summary> Procedure para criar novo telefone historico de cliente/contrato</summary>
        private const string PROC_CLIENTE_HISTORICO_TELEFONE_INCLUIR = "IXTEREN_SP_CLIENTE_HISTORICO_TELEFONEINCLUIR";
        /// <summary> Procedure para consultar cliente historico por codigo</summary>
        private const string PROC_CLIENTE_HISTORICO_CONSULTAR = "IXTEREN_SP_CLIENTE_HISTORICO_CONSULTA_V4";
        /// <summary> Procedure para consultar endereco historico do cliente por codigo</summary>
        private const string PROC_CLIENTE_HISTORICO_ENDERECO_CONSULTAR = "IXTEREN_SP_CLIENTE_HISTORICO_ENDERECOCONSULTA";
        /// <summary> Procedure para consultar telefone tistorico do cliente por codigo</summary>
        private const string PROC_CLIENTE_HISTORICO_TELEFONE_CONSULTAR = "IXTEREN_SP_CLIENTE_HISTORICO_TELEFONECONSULTA";

        /// <summary> Procedure para consultar os documentos do cliente</summary>
        private const string PROC_CLIENTE_DOCUMENTOS_CONSULTAR = "IXTEREN_SP_CLIENTE_DOCUMENTOS_CONSULTAR";
        /// <summary> Procedure para consultar o documento de um cliente por tipo</summary>
        private const string PROC_CLIENTE_DOCUMENTOS_CONSULTAR_TIPO = "IXTEREN_SP_CLIENTE_DOCUMENTOS_CONSULTAR_TIPO";
        /// <summary> Procedure para incluir um documento do cliente</summary>
        private const string PROC_CLIENTE_DOCUMENTOS_INCLUIR = "IXTEREN_SP_CLIENTE_DOCUMENTOS_INCLUIR";
        /// <summary> Procedure para excluir um documento do cliente</summary>
        private const string PROC_CLIENTE_DOCUMENTOS_EXCLUIR = "IXTEREN_SP_CLIENTE_DOCUMENTOS_EXCLUIR";

        /// <summary> Procedure para copiar cadastro de um cliente</summary>
        private const string PROC_CLIENTE_COPIAR = "IXTEREN_SP_CLIENTE_COPIAR_V5";


        #region Construtor

        /// <summary> Construtor</summary>
        public DispatcherCliente() { }

        #endregion

        #region Clientes

        /// <summary> Recuperar lista de clientes pelo Login</summary>
        /// <param name="pLogin">login do cliente</param>
        /// <returns> lista de cliente encontrados pelo login informado</returns>
        public DML.Clientes ObterListaClientes_Login(string pLogin)
        {
            // Starts as null and stays null when the login matches no rows, so callers must check
            // for null here, unlike ConsultarCliente_CPF, which always returns a collection.
            DML.Clientes cll = null;
            object[] argumentosPorPosicao = { pLogin };
            // Reads Tables[0] without checking Tables.Count, so the procedure must return at least
            // one result table or the indexer throws.
            DataSet dsRetorno = AcessoTabelasIXTEREN.ObterRegistros(PROC_CLIENTE_LISTA_LOGIN, ref argumentosPorPosicao);
            if (dsRetorno.Tables[0].Rows.Count > 0)
            {
                // The collection is created only once the first row is known to exist, which is
                // what makes the empty case come back as null.
                cll = new DML.Clientes();
                foreach (DataRow dr in dsRetorno.Tables[0].Rows)
                {
                    // Passing null address and phone sets makes PreencherDataSetCliente skip both
                    // collections, so clients listed by login carry no addresses or phones. The
                    // mapper still makes one BoProfissao lookup for each row with a positive
                    // profession code.
                    cll.Add(PreencherDataSetCliente(dr, null, null));
                }
            }
            return cll;
        }

        /// <summary> Consultar cliente pelo CPF</summary>
        /// <param name="pCPF">CPF para ser consultado</param>
        /// <returns>Lista de cliente encontrados pelo CPF</returns>
        public DML.Clientes ConsultarCliente_CPF(string pCPF)
        {
            // Created before the query, so a CPF with no matches yields an empty collection rather
            // than null.
            DML.Clientes cll = new DML.Clientes();
            object[] argumentosPorPosicao = { pCPF };
            DataSet dsRetorno = AcessoTabelasIXTEREN.ObterRegistros(PROC_CLIENTE_CONSULTAR_CPF, ref argumentosPorPosicao);
            // Each row can be a separate client record under the same CPF, so the loop works row
            // by row. For example, two rows with codes 10 and 11 cause four extra queries, an
            // address and a phone query for each code.
            for (int i = 0; i < dsRetorno.Tables[0].Rows.Count; i++)
            {
                // The client code is taken from the CLCODCLI column of the current row.
                // Convert.ToInt32 throws if that column is DBNull.
                Int32 Codigo = Convert.ToInt32(dsRetorno.Tables[0].Rows[i]["CLCODCLI"]);
                // This one-element array is handed by ref to both the address and the phone query
                // below. The other single-client lookups rebuild the array before the second call.
                argumentosPorPosicao = new object[] { Codigo };
                DataSet dsEnd = AcessoTabelasIXTEREN.ObterRegistros(PROC_CLIENTE_ENDERECO_CONSULTAR_CODIGO, ref argumentosPorPosicao);
                DataSet dsFone = AcessoTabelasIXTEREN.ObterRegistros(PROC_CLIENTE_TELEFONE_CONSULTAR_CODIGO, ref argumentosPorPosicao);
                // The row and its two DataSets are mapped together, so each client gets only the
                // addresses and phones fetched for its own code.
                cll.Add(PreencherDataSetCliente(dsRetorno.Tables[0].Rows[i], dsEnd, dsFone));
            }
            return cll;
        }

        /// <summary> Consultar cliente pelo Beneficio</summary>
        /// <param name="pNumeroBeneficio">Numero do Beneficio para ser consultado</param>
        /// <returns>Cliente encontrado pelo Beneficio</returns>
        public Cliente ConsultarCliente_Beneficio(string pNumeroBeneficio)
        {
            // Returns null when no row matches the benefit number.
            Cliente cli = null;
            object[] argumentosPorPosicao = { pNumeroBeneficio };
            DataSet dsRetorno = AcessoTabelasIXTEREN.ObterRegistros(PROC_CLIENTE_CONSULTAR_BENEFICIO, ref argumentosPorPosicao);
            if (dsRetorno.Tables[0].Rows.Count > 0)
            {
                // Maps only the first row, even if the benefit number matches several records.
                // Addresses and phones are not loaded, because null sets are passed to the mapper.
                cli = PreencherDataSetCliente(dsRetorno.Tables[0].Rows[0], null, null);
            }
            return cli;
        }

        /// <summary> Consultar cliente pelo codigo</summary>
        /// <param name="pCodigoCliente">Codigo do cliente para ser consultado</param>
        /// <returns>Cliente encontrado pelo Codigo</returns>
        public Cliente ConsultarCliente_Codigo(int pCodigoCliente)
        {
            // Returns null for an unknown code. The address and phone queries run only after the
            // main query finds a row, so an unknown code costs one round trip instead of three.
            Cliente cli = null;
            object[] argumentosPorPosicao = { pCodigoCliente };
            DataSet dsRetorno = AcessoTabelasIXTEREN.ObterRegistros(PROC_CLIENTE_CONSULTAR_CODIGO, ref argumentosPorPosicao);
            if (dsRetorno.Tables[0].Rows.Count > 0)
            {
                // The array is passed by ref, which lets the callee replace it. Creating a fresh
                // array before each call keeps each call's input at exactly the one client code.
                argumentosPorPosicao = new object[] { pCodigoCliente };
                DataSet dsEnd = AcessoTabelasIXTEREN.ObterRegistros(PROC_CLIENTE_ENDERECO_CONSULTAR_CODIGO, ref argumentosPorPosicao);
                argumentosPorPosicao = new object[] { pCodigoCliente };
                DataSet dsFone = AcessoTabelasIXTEREN.ObterRegistros(PROC_CLIENTE_TELEFONE_CONSULTAR_CODIGO, ref argumentosPorPosicao);
                // Only Rows[0] is mapped. A client code is expected to identify a single row.
                cli = PreencherDataSetCliente(dsRetorno.Tables[0].Rows[0], dsEnd, dsFone);
            }
            return cli;
        }

        /// <summary>Consulta historico de um cliente</summary>
        /// <param name="pCodigoHistoricoCliente">Codigo do historico do cliente</param>
        /// <returns>Cliente historico encontrado pelo codigo</returns>
        public Cliente ConsultarClienteHistorico_Codigo(int pCodigoHistoricoCliente)
        {
            // default(Cliente) is null, so an unknown history code returns null, as the other
            // single-client lookups do.
            var hcli = default(Cliente);
            object[] argumentosPorPosicao = { pCodigoHistoricoCliente };
            DataSet dsRetorno = AcessoTabelasIXTEREN.ObterRegistros(PROC_CLIENTE_HISTORICO_CONSULTAR, ref argumentosPorPosicao);
            if (dsRetorno.Tables[0].Rows.Count > 0)
            {
                argumentosPorPosicao = new object[] { pCodigoHistoricoCliente };
                // Addresses and phones come from the history procedures keyed by the history code,
                // not by the live client code.
                DataSet dsEnd = AcessoTabelasIXTEREN.ObterRegistros(PROC_CLIENTE_HISTORICO_ENDERECO_CONSULTAR, ref argumentosPorPosicao);
                argumentosPorPosicao = new object[] { pCodigoHistoricoCliente };
                DataSet dsFone = AcessoTabelasIXTEREN.ObterRegistros(PROC_CLIENTE_HISTORICO_TELEFONE_CONSULTAR, ref argumentosPorPosicao);
                // Uses the history mapper because these rows carry CH-, CEH- and CTH-prefixed
                // columns instead of the CL-, CE- and CT- columns of live clients.
                hcli = PreencherDataSetHistoricoCliente(dsRetorno.Tables[0].Rows[0], dsEnd, dsFone);
            }

            return hcli;
        }

        /// <summary> Consultar cliente pelo numero da proposta</summary>
        /// <param name="pNumeroProposta">Numero da proposta para ser consultado</param>
        /// <returns>Cliente encontrado pelo numero da proposta</returns>
        public Cliente ConsultarCliente_Proposta(int pNumeroProposta)
        {
            Cliente cli = null;
            object[] argumentosPorPosicao = { pNumeroProposta };
            // Looks the client up through a proposal number. The result rows use the same
            // CL-prefixed columns as the other client queries.
            DataSet dsRetorno = AcessoTabelasIXTEREN.ObterRegistros(PROC_CLIENTE_CONSULTAR_PROPOSTA, ref argumentosPorPosicao);
            if (dsRetorno.Tables[0].Rows.Count > 0)
            {
                // The proposal number only finds the row. The code used for the address and phone
                // lookups comes from that row's CLCODCLI column. For example, proposal 7001
                // pointing at client 315 loads the addresses and phones of 315.
                var codigo = Convert.ToInt32(dsRetorno.Tables[0].Rows[0]["CLCODCLI"]);
                argumentosPorPosicao = new object[] { codigo };
                DataSet dsEnd = AcessoTabelasIXTEREN.ObterRegistros(PROC_CLIENTE_ENDERECO_CONSULTAR_CODIGO, ref argumentosPorPosicao);
                argumentosPorPosicao = new object[] { codigo };
                DataSet dsFone = AcessoTabelasIXTEREN.ObterRegistros(PROC_CLIENTE_TELEFONE_CONSULTAR_CODIGO, ref argumentosPorPosicao);
                // Rows beyond the first are ignored if the proposal query returns more than one.
                cli = PreencherDataSetCliente(dsRetorno.Tables[0].Rows[0], dsEnd, dsFone);
            }
            return cli;
        }

        /// <summary>Inclusao de um cliente para um pedido</summary>
        /// <param name="pCli">Dados do cliente</param>
        /// <returns>Codigo do cliente incluido</returns>
        public int IncluirCliente(Cliente pCli)
        {
            // Zero is only a placeholder for the output slot at the end of the array. The code
            // produced by the procedure is read back from that slot after the call.
            int codigoCliente = 0;
            // Values are positional, so their order must match the procedure's parameter list
            // exactly, and inserting or removing one shifts every later value. Enums become
            // storage codes, PossuiCNH becomes S or N, and a blank or whitespace
            // MatriculaInstituidor becomes an empty string. Aposentado maps null to DBNull, false
            // to N and true to S. DateTime.Now supplies the inclusion time next to
            // UsuarioInclusao.
            object[] parameters = { pCli.DadosCliente.NomeCliente, pCli.DadosCliente.NomeClienteCartao, Padrao.DML.Tipos.ConverterTipoPessoa(pCli.DadosCliente.TipoPessoa), pCli.DadosCliente.CPF, pCli.DadosCliente.DataNascimento,
                pCli.DadosCliente.Registro.Numero, pCli.DadosCliente.Registro.DataEmissao, pCli.DadosCliente.Registro.LocalEmissao, pCli.DadosCliente.Registro.UFEmissao, pCli.DadosCliente.CidadeNatal,
                pCli.DadosCliente.UFNatal, Padrao.DML.Tipos.ConverterSexo(pCli.DadosCliente.Sexo), pCli.DadosCliente.EstadoCivil, pCli.DadosCliente.TipoResidencia, pCli.DadosCliente.TempoResidencia,
                pCli.DadosCliente.NomePai, pCli.DadosCliente.NomeMae, pCli.DadosCliente.PossuiCNH?"S":"N", TiposCartao.ConverterNaturezaOcupacao(pCli.DadosCliente.DadosEmpresa.NaturezaOcupacao), pCli.DadosCliente.DadosEmpresa.NomeEmpresa,
                pCli.DadosCliente.DadosEmpresa.DataAdmissao, pCli.DadosCliente.DadosEmpresa.CodigoProfissao, pCli.DadosCliente.DadosEmpresa.Cargo, pCli.DadosCliente.DadosEmpresa.CNPJ, pCli.DadosCliente.DadosEmpresa.Renda,
                pCli.DadosCliente.DadosEmpresa.OutrasRendas, pCli.DadosCliente.DadosEmpresa.NumeroBeneficio, pCli.NomeRef1, pCli.DDDRef1, pCli.FoneRef1,
                pCli.NomeRef2, pCli.DDDRef2, pCli.FoneRef2, pCli.ReferenciaBancaria.TipoConta, pCli.ReferenciaBancaria.NumeroBanco,
                pCli.ReferenciaBancaria.Agencia, pCli.ReferenciaBancaria.Conta, pCli.ReferenciaBancaria.DVConta, pCli.DadosConjuge.NomeConjuge, pCli.DadosConjuge.CPFConjuge,
                pCli.DadosConjuge.RGConjuge, pCli.DadosConjuge.DataNascimentoConjuge, pCli.DadosConjuge.RendaConjuge, pCli.DadosCliente.Email, pCli.DadosCliente.RamoAtividade,
                IXTEREN.Padrao.DML.Tipos.ConverterTipoInstalacao(pCli.DadosCliente.TipoInstalacao), pCli.DadosCliente.DadosEmpresa.IdentificadorMargem, pCli.DadosCliente.DadosEmpresa.MesAno_ContraCheque, pCli.DadosCliente.DadosCadastro.UsuarioInclusao, DateTime.Now,
                pCli.DadosCliente.CpfRepresentanteLegal, pCli.DadosCliente.NomeRepresentanteLegal, string.IsNullOrWhiteSpace(pCli.DadosCliente.DadosEmpresa.MatriculaInstituidor) ? string.Empty :  pCli.DadosCliente.DadosEmpresa.MatriculaInstituidor,
                (!pCli.DadosCliente.Aposentado.HasValue) ? (object)DBNull.Value : ((!pCli.DadosCliente.Aposentado.Value) ? ((object)"N") : ((object)"S")), codigoCliente };
            // Must run before the address and phone loops, because they need the code this call
            // produces.
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_CLIENTE_INCLUIR, ref parameters);
            // Reads the generated code from the last element of the array, which the ref call is
            // expected to fill. For example, passing 0 and getting back 4521 makes 4521 the key
            // for every address and phone below and the method's return value. Convert.ToInt32
            // throws if the slot comes back DBNull.
            codigoCliente = Convert.ToInt32(parameters[parameters.Length - 1]);
            // One insert per address, issued one after another. An exception on any address stops
            // this loop and skips the phone inserts, while the client row from the earlier call
            // remains.
            foreach (Endereco end in pCli.DadosCliente.Enderecos)
            {
                // The CEP goes through Caracter.OnlyNr here, whereas IncluirEnderecoCliente passes
                // its CEP as received. Latitude and longitude are sent as strings.
                parameters = new object[] { codigoCliente, Padrao.DML.Tipos.ConverterTipoEndereco(end.TipoEndereco), Caracter.OnlyNr(end.CEP), end.Logradouro, end.Numero, end.Complemento, end.Bairro,
                        end.Cidade, end.UF, end.Latitude, end.Longitude };
                AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_CLIENTE_ENDERECO_INCLUIR, ref parameters);
            }
            foreach (Telefone fne in pCli.DadosCliente.Telefones)
            {
                // The phone number goes through Caracter.OnlyNr while the DDD is passed as is.
                // Phone type and operator are converted to storage codes.
                parameters = new object[] { codigoCliente, Padrao.DML.Tipos.ConverterTipoTelefone(fne.TipoTelefone), fne.DDD, Caracter.OnlyNr(fne.NumeroTelefone), IXTEREN.Padrao.DML.Tipos.ConverterTipoOperadora(fne.Operadora) };
                AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_CLIENTE_TELEFONE_INCLUIR, ref parameters);
            }
            return codigoCliente;
        }

        /// <summary> Inclusao de um cliente historico para um pedido</summary>
        /// <param name="pCli">Dados do cliente</param>
        /// <returns>Codigo do historico incluido</returns>
        public int IncluirHistoricoCliente(Cliente pCli)
        {
            // Placeholder for the output slot that receives the new history code.
            int codigoHistorico = 0;
            // Same layout as IncluirCliente, except that IDExterno and ChaveExterna come right
            // after MesAno_ContraCheque. Every value after that point sits two positions later
            // than in the live-client array, so changes to one array cannot simply be copied to
            // the other.
            object[] parameters = { pCli.DadosCliente.NomeCliente, pCli.DadosCliente.NomeClienteCartao, Padrao.DML.Tipos.ConverterTipoPessoa(pCli.DadosCliente.TipoPessoa), pCli.DadosCliente.CPF, pCli.DadosCliente.DataNascimento,
                pCli.DadosCliente.Registro.Numero, pCli.DadosCliente.Registro.DataEmissao, pCli.DadosCliente.Registro.LocalEmissao, pCli.DadosCliente.Registro.UFEmissao, pCli.DadosCliente.CidadeNatal,
                pCli.DadosCliente.UFNatal, Padrao.DML.Tipos.ConverterSexo(pCli.DadosCliente.Sexo), pCli.DadosCliente.EstadoCivil, pCli.DadosCliente.TipoResidencia, pCli.DadosCliente.TempoResidencia,
                pCli.DadosCliente.NomePai, pCli.DadosCliente.NomeMae, pCli.DadosCliente.PossuiCNH?"S":"N", TiposCartao.ConverterNaturezaOcupacao(pCli.DadosCliente.DadosEmpresa.NaturezaOcupacao), pCli.DadosCliente.DadosEmpresa.NomeEmpresa,
                pCli.DadosCliente.DadosEmpresa.DataAdmissao, pCli.DadosCliente.DadosEmpresa.CodigoProfissao, pCli.DadosCliente.DadosEmpresa.Cargo, pCli.DadosCliente.DadosEmpresa.CNPJ, pCli.DadosCliente.DadosEmpresa.Renda,
                pCli.DadosCliente.DadosEmpresa.OutrasRendas, pCli.DadosCliente.DadosEmpresa.NumeroBeneficio, pCli.NomeRef1, pCli.DDDRef1, pCli.FoneRef1,
                pCli.NomeRef2, pCli.DDDRef2, pCli.FoneRef2, pCli.ReferenciaBancaria.TipoConta, pCli.ReferenciaBancaria.NumeroBanco,
                pCli.ReferenciaBancaria.Agencia, pCli.ReferenciaBancaria.Conta, pCli.ReferenciaBancaria.DVConta, pCli.DadosConjuge.NomeConjuge, pCli.DadosConjuge.CPFConjuge,
                pCli.DadosConjuge.RGConjuge, pCli.DadosConjuge.DataNascimentoConjuge, pCli.DadosConjuge.RendaConjuge, pCli.DadosCliente.Email, pCli.DadosCliente.RamoAtividade,
                IXTEREN.Padrao.DML.Tipos.ConverterTipoInstalacao(pCli.DadosCliente.TipoInstalacao), pCli.DadosCliente.DadosEmpresa.IdentificadorMargem, pCli.DadosCliente.DadosEmpresa.MesAno_ContraCheque, pCli.IDExterno,
                pCli.ChaveExterna, pCli.DadosCliente.DadosCadastro.UsuarioInclusao, DateTime.Now,
                pCli.DadosCliente.CpfRepresentanteLegal, pCli.DadosCliente.NomeRepresentanteLegal, string.IsNullOrWhiteSpace(pCli.DadosCliente.DadosEmpresa.MatriculaInstituidor) ? string.Empty :  pCli.DadosCliente.DadosEmpresa.MatriculaInstituidor,
                (!pCli.DadosCliente.Aposentado.HasValue) ? (object)DBNull.Value : ((!pCli.DadosCliente.Aposentado.Value) ? ((object)"N") : ((object)"S")), codigoHistorico };
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_CLIENTE_HISTORICO_INCLUIR, ref parameters);
            // The history code comes back in the last slot, just as the client code does in
            // IncluirCliente.
            codigoHistorico = Convert.ToInt32(parameters[parameters.Length - 1]);
            foreach (Endereco end in pCli.DadosCliente.Enderecos)
            {
                // History addresses and phones are keyed by the new history code, not by
                // pCli.CodigoCliente, so they belong to this snapshot only.
                parameters = new object[] { codigoHistorico, Padrao.DML.Tipos.ConverterTipoEndereco(end.TipoEndereco), Caracter.OnlyNr(end.CEP), end.Logradouro, end.Numero, end.Complemento, end.Bairro,
                        end.Cidade, end.UF, end.Latitude, end.Longitude };
                AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_CLIENTE_HISTORICO_ENDERECO_INCLUIR, ref parameters);
            }
            foreach (Telefone fne in pCli.DadosCliente.Telefones)
            {
                parameters = new object[] { codigoHistorico, Padrao.DML.Tipos.ConverterTipoTelefone(fne.TipoTelefone), fne.DDD, Caracter.OnlyNr(fne.NumeroTelefone), IXTEREN.Padrao.DML.Tipos.ConverterTipoOperadora(fne.Operadora) };
                AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_CLIENTE_HISTORICO_TELEFONE_INCLUIR, ref parameters);
            }
            // Returns the history code. Callers that need both codes must keep pCli.CodigoCliente
            // themselves.
            return codigoHistorico;
        }

        /// <summary>Alteracao de um cliente para um pedido</summary>
        /// <param name="pCli">Dados do cliente</param>
        public void AlterarCliente(Cliente pCli)
        {
            // Starts with CodigoCliente to pick the row. It leaves out TipoPessoa, CPF and the
            // inclusion user and time, so this call does not send those fields. UsuarioAlteracao
            // is sent without a timestamp from this side. The unqualified
            // ConverterNaturezaOcupacao resolves through the static using of TiposCartao.
            object[] parameters = { pCli.CodigoCliente, pCli.DadosCliente.NomeCliente, pCli.DadosCliente.NomeClienteCartao, pCli.DadosCliente.DataNascimento,
                pCli.DadosCliente.Registro.Numero, pCli.DadosCliente.Registro.DataEmissao, pCli.DadosCliente.Registro.LocalEmissao, pCli.DadosCliente.Registro.UFEmissao, pCli.DadosCliente.CidadeNatal,
                pCli.DadosCliente.UFNatal, Padrao.DML.Tipos.ConverterSexo(pCli.DadosCliente.Sexo), pCli.DadosCliente.EstadoCivil, pCli.DadosCliente.TipoResidencia, pCli.DadosCliente.TempoResidencia,
                pCli.DadosCliente.NomePai, pCli.DadosCliente.NomeMae, pCli.DadosCliente.PossuiCNH?"S":"N", ConverterNaturezaOcupacao(pCli.DadosCliente.DadosEmpresa.NaturezaOcupacao), pCli.DadosCliente.DadosEmpresa.NomeEmpresa,
                pCli.DadosCliente.DadosEmpresa.DataAdmissao, pCli.DadosCliente.DadosEmpresa.CodigoProfissao, pCli.DadosCliente.DadosEmpresa.Cargo, pCli.DadosCliente.DadosEmpresa.CNPJ, pCli.DadosCliente.DadosEmpresa.Renda,
                pCli.DadosCliente.DadosEmpresa.OutrasRendas, pCli.DadosCliente.DadosEmpresa.NumeroBeneficio, pCli.NomeRef1, pCli.DDDRef1, pCli.FoneRef1,
                pCli.NomeRef2, pCli.DDDRef2, pCli.FoneRef2, pCli.ReferenciaBancaria.TipoConta, pCli.ReferenciaBancaria.NumeroBanco,
                pCli.ReferenciaBancaria.Agencia, pCli.ReferenciaBancaria.Conta, pCli.ReferenciaBancaria.DVConta, pCli.DadosConjuge.NomeConjuge, pCli.DadosConjuge.CPFConjuge,
                pCli.DadosConjuge.RGConjuge, pCli.DadosConjuge.DataNascimentoConjuge, pCli.DadosConjuge.RendaConjuge, pCli.DadosCliente.Email, pCli.DadosCliente.RamoAtividade,
                IXTEREN.Padrao.DML.Tipos.ConverterTipoInstalacao(pCli.DadosCliente.TipoInstalacao), pCli.DadosCliente.DadosEmpresa.IdentificadorMargem, pCli.DadosCliente.DadosEmpresa.MesAno_ContraCheque, pCli.DadosCliente.DadosCadastro.UsuarioAlteracao,
                pCli.DadosCliente.CpfRepresentanteLegal, pCli.DadosCliente.NomeRepresentanteLegal, string.IsNullOrWhiteSpace(pCli.DadosCliente.DadosEmpresa.MatriculaInstituidor) ? string.Empty :  pCli.DadosCliente.DadosEmpresa.MatriculaInstituidor, (!pCli.DadosCliente.Aposentado.HasValue) ? (object)DBNull.Value : ((!pCli.DadosCliente.Aposentado.Value) ? ((object)"N") : ((object)"S")) };
            // The main record is updated before the child rows are replaced. Code 0 in the next
            // array is the type value passed to both exclusions.
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_CLIENTE_ALTERAR, ref parameters);
            parameters = new object[] { pCli.CodigoCliente, 0 }; // Deleta todos os enderecos e refaz a estrutura
            // Removal runs before reinsertion so that the stored addresses and phones end up equal
            // to those in pCli. An empty Enderecos or Telefones list leaves the client with none.
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_CLIENTE_ENDERECO_EXCLUIR, ref parameters);
            // Reuses the same two-value array as the address exclusion. It is not rebuilt between
            // the two ref calls.
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_CLIENTE_TELEFONE_EXCLUIR, ref parameters);
            foreach (Endereco end in pCli.DadosCliente.Enderecos)
            {
                // Reinserts under the existing CodigoCliente, with the CEP reduced by
                // Caracter.OnlyNr as in IncluirCliente.
                parameters = new object[] { pCli.CodigoCliente, Padrao.DML.Tipos.ConverterTipoEndereco(end.TipoEndereco), Caracter.OnlyNr(end.CEP), end.Logradouro, end.Numero, end.Complemento, end.Bairro,
                        end.Cidade, end.UF, end.Latitude, end.Longitude };
                AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_CLIENTE_ENDERECO_INCLUIR, ref parameters);
            }
            foreach (Telefone fne in pCli.DadosCliente.Telefones)
            {
                // The phone rows are rebuilt the same way as in IncluirCliente: type and operator
                // become codes and the number goes through Caracter.OnlyNr.
                parameters = new object[] { pCli.CodigoCliente, Padrao.DML.Tipos.ConverterTipoTelefone(fne.TipoTelefone), fne.DDD, Caracter.OnlyNr(fne.NumeroTelefone), IXTEREN.Padrao.DML.Tipos.ConverterTipoOperadora(fne.Operadora) };
                AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_CLIENTE_TELEFONE_INCLUIR, ref parameters);
            }
        }

        /// <summary>Atualiza o ID externo de cliente</summary>
        /// <param name="pCodigoCliente">Codigo do cliente</param>
        /// <param name="pIDExterno">ID externo</param>
        public void AtualizarClienteIDExterno(int pCodigoCliente, string pIDExterno)
        {
            // Sends only the code and the new external ID. Nothing is read back.
            object[] parameters = { pCodigoCliente, pIDExterno };
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_CLIENTE_ATUALIZAR_IDEXT, ref parameters);
        }

        /// <summary>Atualiza a chave externa do cliente</summary>
        /// <param name="pCodigoCliente">Codigo do cliente</param>
        /// <param name="pChaveExterna">Chave externa</param>
        public void AtualizarClienteChaveExterna(int pCodigoCliente, string pChaveExterna)
        {
            // Same shape as the external ID update, but it targets the external key value instead.
            object[] parameters = { pCodigoCliente, pChaveExterna };
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_CLIENTE_ATUALIZAR_CHAVEEXT, ref parameters);
        }

        /// <summary>Atualizar dados basicos de um cliente</summary>
        /// <param name="pCodigoCliente">Codigo do cliente para ser atualizado</param>
        /// <param name="pNomeCliente">Nome do cliente</param>
        /// <param name="pDataNascimento">Data de nascimento do cliente</param>
        /// <param name="pSexo">Sexo do cliente</param>
        /// <param name="pNomePai">Nome do pai</param>
        /// <param name="pNomeMae">Nome da mae</param>
        public void AtualizarClienteDadosBasicos(int pCodigoCliente, string pNomeCliente, DateTime pDataNascimento, Padrao.DML.Tipos.Sexo pSexo, string pNomePai,
            string pNomeMae, string pUsuario)
        {
            // Stamps the change with the current local time alongside pUsuario. Sex is sent as its
            // storage code, and the other values go as given.
            object[] parameters = { pCodigoCliente, pNomeCliente, pDataNascimento, Padrao.DML.Tipos.ConverterSexo(pSexo), pNomePai, pNomeMae, pUsuario, DateTime.Now };
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_CLIENTE_ATUALIZAR_DADOSBASICOS, ref parameters);
        }

        /// <summary>Atualizar dados bancarios de um cliente</summary>
        /// <param name="pCodigoCliente">Codigo do cliente</param>
        /// <param name="pTipoConta">Tipo de conta</param>
        /// <param name="pNrBanco">Numero do banco</param>
        /// <param name="pAgencia">Agencia</param>
        /// <param name="pConta">Conta</param>
        /// <param name="pContaDV">Digito da conta</param>
        public void AtualizarDadosBancarios(int pCodigoCliente, Padrao.DML.Tipos.TipoConta pTipoConta, string pNrBanco, string pAgencia,
            string pConta, string pContaDV, string pLoginUsuario)
        {
            // Only the account type is converted. Bank, branch, account and check digit are sent
            // as received strings, followed by the login and the current time.
            object[] parameters = { pCodigoCliente, Padrao.DML.Tipos.ConverterTipoConta(pTipoConta), pNrBanco, pAgencia, pConta, pContaDV, pLoginUsuario, System.DateTime.Now };
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_CLIENTE_ATUALIZAR_DADOSBANCARIOS, ref parameters);
        }

        /// <summary>Excluir o endereco do cliente</summary>
        /// <param name="pCodigoCliente">Codigo do cliente</param>
        /// <param name="pTipoEndereco">Tipo de endereco a excluir</param>
        public void ExcluirEnderecoCliente(int pCodigoCliente, Padrao.DML.Tipos.TipoEndereco pTipoEndereco)
        {
            // Passes the converted code of the given type, whereas AlterarCliente passes 0 to the
            // same procedure.
            object[] parameters = { pCodigoCliente, Padrao.DML.Tipos.ConverterTipoEndereco(pTipoEndereco) };
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_CLIENTE_ENDERECO_EXCLUIR, ref parameters);
        }

        /// <summary>Incluir o endereco do cliente</summary>
        /// <param name="pCodigoCliente">Codigo do cliente</param>
        /// <param name="pTipoEndereco">Tipo de endereco a Incluir</param>
        /// <param name="pCEP">CEP</param>
        /// <param name="pLogradouro">Logradouro</param>
        /// <param name="pNumero">Numero do endereco</param>
        /// <param name="pComplemento">Complemento</param>
        /// <param name="pBairro">Bairro</param>
        /// <param name="pCidade">Cidade</param>
        /// <param name="pUF">UF</param>
        /// <param name="pLatitude">Latitude</param>
        /// <param name="pLongitude">Longitude</param>
        public void IncluirEnderecoCliente(int pCodigoCliente, Padrao.DML.Tipos.TipoEndereco pTipoEndereco, string pCEP, string pLogradouro, string pNumero,
            string pComplemento, string pBairro, string pCidade, string pUF, string pLatitude, string pLongitude)
        {
            // Every value is passed unchanged, including the CEP, so here it is stored as
            // formatted by the caller, unlike the insert loops that apply Caracter.OnlyNr.
            object[] parameters = { pCodigoCliente, Padrao.DML.Tipos.ConverterTipoEndereco(pTipoEndereco), pCEP, pLogradouro, pNumero, pComplemento, pBairro, pCidade, pUF, pLatitude, pLongitude };
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_CLIENTE_ENDERECO_INCLUIR, ref parameters);
        }

        /// <summary>Alterar a Latitude e Longitude</summary>
        /// <param name="pCodigoCliente">Codigo do cliente</param>
        /// <param name="pCep">Cep do endereco</param>
        /// <param name="pNumero">Numero do endereco</param>
        /// <param name="pLatitude">Latitude</param>
        /// <param name="pLongitude">Longitude</param>
        public void AlterarEnderecoLatLgn(int pCodigoCliente, string pCep, string pNumero, string pLatitude, string pLongitude)
        {
            // Only the client code, CEP and number are sent to locate the address. pCep and
            // pNumero are passed exactly as given.
            object[] parameters = { pCodigoCliente, pCep, pNumero, pLatitude, pLongitude };
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_CLIENTE_ENDERECO_ALTERAR_LATLGN, ref parameters);
        }

        /// <summary> Valida o cadastro do cliente</summary>
        /// <param name="pCodigoCliente">Codigo do cliente</param>
        /// <param name="pNumeroProposta">Numero da proposta</param>
        /// <param name="pCodigoUsuario">Codigo do usuario</param>
        public void ValidarCadastroCliente(int pCodigoCliente, int pNumeroProposta, int pCodigoUsuario)
        {
            // Sends the client, proposal and user codes with the current time. Nothing is read
            // back, so any result of the validation stays in the database.
            object[] parameters = { pCodigoCliente, pNumeroProposta, pCodigoUsuario, System.DateTime.Now };
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_CLIENTE_VALIDAR_CADASTRO, ref parameters);
        }

        #endregion

        #region Clientes Atualizacao Cadastral

        /// <summary>Inclusao de um cliente para atualizacao cadastral</summary>
        /// <param name="pCli">Dados do cliente</param>
        /// <returns>ID da atualizacao cadastral incluida</returns>
        public int IncluirAtualizacaoCliente(Cliente pCli, TipoSituacaoProposta pStatusCadastro, string pLoginUsuario)
        {
            // One record carries both the live client code and the history code. The status enum
            // is turned into its stored value by ToDefaultValue, and the trailing 0 is the output
            // slot for the new ID.
            object[] parameters = { pCli.CodigoCliente, pCli.CodigoHistoricoCliente,
                pCli.DadosCliente.NomeCliente, pCli.DadosCliente.CPF,  pStatusCadastro.ToDefaultValue(), pLoginUsuario, DateTime.Now, 0 };
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_CLIENTE_ATUALIZACAO_INCLUIR, ref parameters);
            // The new ID is read from the last array slot. Convert.ToInt32 throws if the procedure
            // leaves it DBNull.
            return Convert.ToInt32(parameters[parameters.Length - 1]);
        }

        /// <summary>Consultar se existe o cliente para atualizacao</summary>
        /// <param name="pCPF">CPF do cliente</param>
        /// <param name="pStatusCadastro">Status do cadastro</param>
        /// <returns>Lista de atualizacoes cadastrais</returns>
        public ClientesAtualizacao ConsultarAtualizacoesCliente(string pCPF, TipoSituacaoProposta pStatusCadastro)
        {
            // Always returns a collection, empty when no update matches the CPF and status.
            ClientesAtualizacao atualizacoes = new ClientesAtualizacao();
            // The status is converted with ToDefaultValue, the same form IncluirAtualizacaoCliente
            // and AlterarStatusAtualizacaoCadastral send.
            object[] parameters = { pCPF, pStatusCadastro.ToDefaultValue() };
            DataSet dsRetorno = AcessoTabelasIXTEREN.ObterRegistros(PROC_CLIENTE_ATUALIZACAO_CONSULTAR, ref parameters);
            foreach (DataRow dr in dsRetorno.Tables[0].Rows)
            {
                // Each row becomes one ClienteAtualizacao through
                // PreencherDataSetClienteAtualizacao. Result order is whatever the procedure
                // returns.
                atualizacoes.Add(PreencherDataSetClienteAtualizacao(dr));
            }
            return atualizacoes;
        }
        /// <summary>Altera o status da atualizacao cadastral</summary>
        /// <param name="pID">ID da atualizacao cadastral</param>
        /// <param name="pStatusCadastro">Status do cadastro</param>
        /// <param name="pLoginUsuario">Login do usuario</param>
        public void AlterarStatusAtualizacaoCadastral(int pID, TipoSituacaoProposta pStatusCadastro, string pLoginUsuario)
        {
            // Sends only the ID, new status, user and current time. It does not touch the client
            // or history records themselves.
            object[] parameters = { pID, pStatusCadastro.ToDefaultValue(), pLoginUsuario, System.DateTime.Now };
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_CLIENTE_ATUALIZACAO_STATUS, ref parameters);
        }

        /// <summary>Aprova a atualizacao cadastral</summary>
        /// <param name="pID">ID da atualizacao cadastral</param>
        /// <param name="pLoginUsuario">Login do usuario</param>
        public void AprovarAtualizacaoCadastral(int pID, string pLoginUsuario)
        {
            // Sends only the ID, user and time. Whatever approval does to the client data happens
            // inside the procedure.
            object[] parameters = { pID, pLoginUsuario, System.DateTime.Now };
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_CLIENTE_ATUALIZACAO_APROVAR, ref parameters);
        }

        #endregion

        #region Metodos auxiliares

        /// <summary>Preenche o cliente a partir do DataRow</summary>
        /// <param name="pDrCli">DataRow do cliente</param>
        /// <param name="pDsEnd">DataSet do endereco</param>
        /// <param name="pDsFone">DataSet do fone</param>
        /// <returns>Cliente preenchido</returns>
        private Cliente PreencherDataSetCliente(DataRow pDrCli, DataSet pDsEnd, DataSet pDsFone)
        {
            Cliente cli = new Cliente();
            cli.CodigoCliente = Convert.ToInt32(pDrCli["CLCODCLI"]);
            cli.IDExterno = Convert.ToString(pDrCli["CLIDEXT"]);
            cli.ChaveExterna = Convert.ToString(pDrCli["CLCHAVEEXT"]);
            cli.DadosCliente.NomeCliente = Convert.ToString(pDrCli["CLNOMECLI"]);
            cli.DadosCliente.NomeClienteCartao = Convert.ToString(pDrCli["CLNOMECARTAO"]);
            // The stored person-type text is converted back to the enum by the same Tipos helper
            // family the writes use.
            cli.DadosCliente.TipoPessoa = Padrao.DML.Tipos.ConverterTipoPessoa(Convert.ToString(pDrCli["CLTPFJ"]));
            cli.DadosCliente.CPF = Convert.ToString(pDrCli["CLCPF"]);
            cli.DadosCliente.DataNascimento = Convert.ToDateTime(pDrCli["CLDTNASC"]);
            cli.DadosCliente.Registro.Numero = Convert.ToString(pDrCli["CLRG"]);
            cli.DadosCliente.Registro.DataEmissao = Convert.ToDateTime(pDrCli["CLDTEMISS"]);
            cli.DadosCliente.Registro.LocalEmissao = Convert.ToString(pDrCli["CLRGLOCEMI"]);
            cli.DadosCliente.Registro.UFEmissao = Convert.ToString(pDrCli["CLRGUFEMI"]);
            cli.DadosCliente.CidadeNatal = Convert.ToString(pDrCli["CLNATUCID"]);
            cli.DadosCliente.UFNatal = Convert.ToString(pDrCli["CLNATUUF"]);
            cli.DadosCliente.Sexo = Padrao.DML.Tipos.ConverterSexo(Convert.ToString(pDrCli["CLSEXO"]));
            cli.DadosCliente.NomeMae = Convert.ToString(pDrCli["CLNOMEMAE"]);
            // Marital status and residence type are stored as integers and converted back to their
            // enums here.
            cli.DadosCliente.EstadoCivil = Padrao.DML.Tipos.ConverterEstadoCivil(Convert.ToInt32(pDrCli["CLESTCIV"]));
            cli.DadosCliente.TipoResidencia = Padrao.DML.Tipos.ConverterTipoResidencia(Convert.ToInt32(pDrCli["CLTPRESID"]));
            // The residence time is converted to text and passed to Caracter.StrZ with length 2
            // before being stored on the model.
            cli.DadosCliente.TempoResidencia = Caracter.StrZ(Convert.ToString(pDrCli["CLTEMPRESID"]), 2);
            cli.DadosCliente.NomePai = Convert.ToString(pDrCli["CLNOMEPAI"]);
            // Only the exact text S counts as true. Any other value, including lowercase s or the
            // empty string produced by DBNull, gives false.
            cli.DadosCliente.PossuiCNH = Convert.ToString(pDrCli["CLCNH"]) == "S";
            cli.DadosCliente.DadosEmpresa.NaturezaOcupacao = TiposCartao.ConverterNaturezaOcupacao(Convert.ToInt32(pDrCli["CLNATOCUP"]));
            // Keeps three states: DBNull gives null, S gives true, and anything else false. This
            // mirrors the writes, which send DBNull, N or S.
            cli.DadosCliente.Aposentado = (!pDrCli.IsNull("CLAPOSENTADO")) ? new bool?(Convert.ToString(pDrCli["CLAPOSENTADO"]) == "S") : default(bool?);
            cli.DadosCliente.DadosEmpresa.NomeEmpresa = Convert.ToString(pDrCli["CLEMPRESA"]);
            cli.DadosCliente.DadosEmpresa.DataAdmissao = Convert.ToDateTime(pDrCli["CLDTADMIS"]);
            cli.DadosCliente.DadosEmpresa.CodigoProfissao = Convert.ToInt32(pDrCli["CLCODPROF"]);
            cli.DadosCliente.DadosEmpresa.Cargo = Convert.ToString(pDrCli["CLCARGO"]);
            cli.DadosCliente.DadosEmpresa.CNPJ = Convert.ToString(pDrCli["CLCNPJEMP"]);
            cli.DadosCliente.DadosEmpresa.Renda = Convert.ToDouble(pDrCli["CLRENDA"]);
            cli.DadosCliente.DadosEmpresa.OutrasRendas = Convert.ToDouble(pDrCli["CLRENDAOUT"]);
            cli.DadosCliente.DadosEmpresa.NumeroBeneficio = Convert.ToString(pDrCli["CLNRBENEF"]);
            cli.DadosCliente.DadosEmpresa.IdentificadorMargem = Convert.ToString(pDrCli["CLIDENTMARG"]);
            cli.DadosCliente.DadosEmpresa.MesAno_ContraCheque = Convert.ToString(pDrCli["CLMESANOCC"]);
            cli.DadosCliente.DadosEmpresa.MatriculaInstituidor = Convert.ToString(pDrCli["CLMATRINST"]);
            // The profession description needs a separate BoProfissao lookup for every mapped row
            // with a positive code. A lookup returning null gives an empty string, and a code of
            // zero or less leaves the description unset.
            if (cli.DadosCliente.DadosEmpresa.CodigoProfissao > 0) cli.DadosCliente.DadosEmpresa.DescricaoProfissao = new BoProfissao().Consultar(cli.DadosCliente.DadosEmpresa.CodigoProfissao)?.Descricao ?? string.Empty;
            cli.NomeRef1 = Convert.ToString(pDrCli["CLREF1"]);
            cli.DDDRef1 = Convert.ToString(pDrCli["CLDDDREF1"]);
            cli.FoneRef1 = Convert.ToString(pDrCli["CLFONEREF1"]);
            cli.NomeRef2 = Convert.ToString(pDrCli["CLREF2"]);
            cli.DDDRef2 = Convert.ToString(pDrCli["CLDDDREF2"]);
            cli.FoneRef2 = Convert.ToString(pDrCli["CLFONEREF2"]);
            // The account type comes back from its integer code. The remaining bank fields are
            // plain strings.
            cli.ReferenciaBancaria.TipoConta = Padrao.DML.Tipos.ConverterTipoConta(Convert.ToInt32(pDrCli["CLTPCONTA"]));
            cli.ReferenciaBancaria.NumeroBanco = Convert.ToString(pDrCli["CLBCONR"]);
            cli.ReferenciaBancaria.Agencia = Convert.ToString(pDrCli["CLAGNR"]);
            cli.ReferenciaBancaria.Conta = Convert.ToString(pDrCli["CLCONTA"]);
            cli.ReferenciaBancaria.DVConta = Convert.ToString(pDrCli["CLCONTADV"]);
            cli.DadosConjuge.NomeConjuge = Convert.ToString(pDrCli["CLCONJNOME"]);
            cli.DadosConjuge.CPFConjuge = Convert.ToString(pDrCli["CLCONJCPF"]);
            cli.DadosConjuge.RGConjuge = Convert.ToString(pDrCli["CLCONJRG"]);
            // The spouse birth date uses Convert.ToDateTime, so a client without spouse data still
            // needs a non-null value in this column.
            cli.DadosConjuge.DataNascimentoConjuge = Convert.ToDateTime(pDrCli["CLCONJDTNASC"]);
            cli.DadosConjuge.RendaConjuge = Convert.ToDouble(pDrCli["CLCONJRENDA"]);
            cli.DadosCliente.Email = Convert.ToString(pDrCli["CLEMAIL"]);
            cli.DadosCliente.RamoAtividade = Convert.ToString(pDrCli["CLRAMOATIV"]);
            cli.DadosCliente.TipoInstalacao = IXTEREN.Padrao.DML.Tipos.ConverterTipoInstalacao(Convert.ToInt32(pDrCli["CLTIPOINST"]));
            // The registration and alteration dates are both required to be non-null for the same
            // Convert reason.
            cli.DadosCliente.DadosCadastro.DataDeCadastro = Convert.ToDateTime(pDrCli["CLDTCAD"]);
            cli.DadosCliente.DadosCadastro.UsuarioInclusao = Convert.ToString(pDrCli["CLUSUCAD"]);
            cli.DadosCliente.DadosCadastro.DataDeAlteracao = Convert.ToDateTime(pDrCli["CLDTALT"]);
            cli.DadosCliente.DadosCadastro.UsuarioAlteracao = Convert.ToString(pDrCli["CLUSUALT"]);
            cli.DadosCliente.CpfRepresentanteLegal = Convert.ToString(pDrCli["CLCPFREPR"]);
            cli.DadosCliente.NomeRepresentanteLegal = Convert.ToString(pDrCli["CLNOMEREPR"]);
            // Addresses are added only for a non-null set with at least one table and one row.
            // Callers passing null get a client with no addresses loaded, not an error.
            if (pDsEnd != null && pDsEnd.Tables.Count > 0 && pDsEnd.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow dr in pDsEnd.Tables[0].Rows)
                {
                    Endereco end = new Endereco();
                    // Each address row converts its integer type code back to the enum. DBNull in
                    // CETPEND throws.
                    end.TipoEndereco = Padrao.DML.Tipos.ConverterTipoEndereco(Convert.ToInt32(dr["CETPEND"]));
                    end.CEP = Convert.ToString(dr["CECEP"]);
                    end.Logradouro = Convert.ToString(dr["CEEND"]);
                    end.Numero = Convert.ToString(dr["CENREND"]);
                    end.Complemento = Convert.ToString(dr["CECMPLTO"]);
                    end.Bairro = Convert.ToString(dr["CEBAIRRO"]);
                    end.Cidade = Convert.ToString(dr["CECIDADE"]);
                    end.UF = Convert.ToString(dr["CEUF"]);
                    // Latitude and longitude stay strings, matching how IncluirCliente and
                    // AlterarEnderecoLatLgn send them.
                    end.Latitude = Convert.ToString(dr["CELATITUDE"]);
                    end.Longitude = Convert.ToString(dr["CELONGITUDE"]);
                    cli.DadosCliente.Enderecos.Add(end);
                }
            }
            // Same guard as for addresses. It is checked independently, so a client can come back
            // with phones but no addresses, or the reverse.
            if (pDsFone != null && pDsFone.Tables.Count > 0 && pDsFone.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow dr in pDsFone.Tables[0].Rows)
                {
                    Telefone fone = new Telefone();
                    fone.TipoTelefone = Padrao.DML.Tipos.ConverterTipoTelefone(Convert.ToInt32(dr["CTTPTEL"]));
                    fone.DDD = Convert.ToString(dr["CTDDD"]);
                    fone.NumeroTelefone = Convert.ToString(dr["CTFONE"]);
                    // The operator is stored as an integer code. DBNull in CTOPERADORA makes
                    // Convert.ToInt32 throw.
                    fone.Operadora = Padrao.DML.Tipos.ConverterTipoOperadora(Convert.ToInt32(dr["CTOPERADORA"]));
                    cli.DadosCliente.Telefones.Add(fone);
                }
            }
            return cli;
        }

        /// <summary>Preenche o cliente a partir do DataRow</summary>
        /// <param name="pDrCli">DataRow do cliente</param>
        /// <param name="pDsEnd">DataSet do endereco</param>
        /// <param name="pDsFone">DataSet do fone</param>
        /// <returns>Cliente historico preenchido</returns>
        private Cliente PreencherDataSetHistoricoCliente(DataRow pDrCli, DataSet pDsEnd, DataSet pDsFone)
        {
            // Mirrors PreencherDataSetCliente for history rows. CodigoCliente is taken from
            // CHCODCLI, and CodigoHistoricoCliente is not set. MatriculaInstituidor is not read,
            // and no profession description lookup is made.
            Cliente hcli = new Cliente();
            hcli.CodigoCliente = Convert.ToInt32(pDrCli["CHCODCLI"]);
            hcli.DadosCliente.NomeCliente = Convert.ToString(pDrCli["CHNOMECLI"]);
            hcli.DadosCliente.NomeClienteCartao = Convert.ToString(pDrCli["CHNOMECARTAO"]);
            hcli.DadosCliente.TipoPessoa = IXTEREN.Padrao.DML.Tipos.ConverterTipoPessoa(Convert.ToString(pDrCli["CHTPFJ"]));
            hcli.DadosCliente.CPF = Convert.ToString(pDrCli["CHCPF"]);
            hcli.DadosCliente.DataNascimento = Convert.ToDateTime(pDrCli["CHDTNASC"]);
            hcli.DadosCliente.Registro.Numero = Convert.ToString(pDrCli["CHRG"]);
            hcli.DadosCliente.Registro.DataEmissao = Convert.ToDateTime(pDrCli["CHDTEMISS"]);
            hcli.DadosCliente.Registro.LocalEmissao = Convert.ToString(pDrCli["CHRGLOCEMI"]);
            hcli.DadosCliente.Registro.UFEmissao = Convert.ToString(pDrCli["CHRGUFEMI"]);
            hcli.DadosCliente.CidadeNatal = Convert.ToString(pDrCli["CHNATUCID"]);
            hcli.DadosCliente.UFNatal = Convert.ToString(pDrCli["CHNATUUF"]);
            hcli.DadosCliente.Sexo = IXTEREN.Padrao.DML.Tipos.ConverterSexo(Convert.ToString(pDrCli["CHSEXO"]));
            hcli.DadosCliente.NomeMae = Convert.ToString(pDrCli["CHNOMEMAE"]);
            hcli.DadosCliente.EstadoCivil = IXTEREN.Padrao.DML.Tipos.ConverterEstadoCivil(Convert.ToInt32(pDrCli["CHESTCIV"]));
            hcli.DadosCliente.TipoResidencia = IXTEREN.Padrao.DML.Tipos.ConverterTipoResidencia(Convert.ToInt32(pDrCli["CHTPRESID"]));
            hcli.DadosCliente.TempoResidencia = Caracter.StrZ(Convert.ToString(pDrCli["CHTEMPRESID"]), 2);
            hcli.DadosCliente.NomePai = Convert.ToString(pDrCli["CHNOMEPAI"]);
            // The same exact-S rule as the live mapper applies to the CNH flag.
            hcli.DadosCliente.PossuiCNH = Convert.ToString(pDrCli["CHCNH"]) == "S";
            hcli.DadosCliente.DadosEmpresa.NaturezaOcupacao = TiposCartao.ConverterNaturezaOcupacao(Convert.ToInt32(pDrCli["CHNATOCUP"]));
            // The same three-state mapping as the live mapper, read from CHAPOSENTADO.
            hcli.DadosCliente.Aposentado = (!pDrCli.IsNull("CHAPOSENTADO")) ? new bool?(Convert.ToString(pDrCli["CHAPOSENTADO"]) == "S") : default(bool?);
            hcli.DadosCliente.DadosEmpresa.NomeEmpresa = Convert.ToString(pDrCli["CHEMPRESA"]);
            hcli.DadosCliente.DadosEmpresa.DataAdmissao = Convert.ToDateTime(pDrCli["CHDTADMIS"]);
            hcli.DadosCliente.DadosEmpresa.CodigoProfissao = Convert.ToInt32(pDrCli["CHCODPROF"]);
            hcli.DadosCliente.DadosEmpresa.Cargo = Convert.ToString(pDrCli["CHCARGO"]);
            hcli.DadosCliente.DadosEmpresa.CNPJ = Convert.ToString(pDrCli["CHCNPJEMP"]);
            hcli.DadosCliente.DadosEmpresa.Renda = Convert.ToDouble(pDrCli["CHRENDA"]);
            hcli.DadosCliente.DadosEmpresa.OutrasRendas = Convert.ToDouble(pDrCli["CHRENDAOUT"]);
            hcli.DadosCliente.DadosEmpresa.NumeroBeneficio = Convert.ToString(pDrCli["CHNRBENEF"]);
            hcli.DadosCliente.DadosEmpresa.IdentificadorMargem = Convert.ToString(pDrCli["CHIDENTMARG"]);
            hcli.DadosCliente.DadosEmpresa.MesAno_ContraCheque = Convert.ToString(pDrCli["CHMESANOCC"]);
            hcli.NomeRef1 = Convert.ToString(pDrCli["CHREF1"]);
            hcli.DDDRef1 = Convert.ToString(pDrCli["CHDDDREF1"]);
            hcli.FoneRef1 = Convert.ToString(pDrCli["CHFONEREF1"]);
            hcli.NomeRef2 = Convert.ToString(pDrCli["CHREF2"]);
            hcli.DDDRef2 = Convert.ToString(pDrCli["CHDDDREF2"]);
            hcli.FoneRef2 = Convert.ToString(pDrCli["CHFONEREF2"]);
            hcli.ReferenciaBancaria.TipoConta = IXTEREN.Padrao.DML.Tipos.ConverterTipoConta(Convert.ToInt32(pDrCli["CHTPCONTA"]));
            hcli.ReferenciaBancaria.NumeroBanco = Convert.ToString(pDrCli["CHBCONR"]);
            hcli.ReferenciaBancaria.Agencia = Convert.ToString(pDrCli["CHAGNR"]);
            hcli.ReferenciaBancaria.Conta = Convert.ToString(pDrCli["CHCONTA"]);
            hcli.ReferenciaBancaria.DVConta = Convert.ToString(pDrCli["CHCONTADV"]);
            hcli.DadosConjuge.NomeConjuge = Convert.ToString(pDrCli["CHCONJNOME"]);
            hcli.DadosConjuge.CPFConjuge = Convert.ToString(pDrCli["CHCONJCPF"]);
            hcli.DadosConjuge.RGConjuge = Convert.ToString(pDrCli["CHCONJRG"]);
            hcli.DadosConjuge.DataNascimentoConjuge = Convert.ToDateTime(pDrCli["CHCONJDTNASC"]);
            hcli.DadosConjuge.RendaConjuge = Convert.ToDouble(pDrCli["CHCONJRENDA"]);
            hcli.DadosCliente.Email = Convert.ToString(pDrCli["CHEMAIL"]);
            hcli.DadosCliente.RamoAtividade = Convert.ToString(pDrCli["CHRAMOATIV"]);
            hcli.DadosCliente.TipoInstalacao = IXTEREN.Padrao.DML.Tipos.ConverterTipoInstalacao(Convert.ToInt32(pDrCli["CHTIPOINST"]));
            // IDExterno and ChaveExterna are read from the history row, matching the two extra
            // values IncluirHistoricoCliente writes.
            hcli.IDExterno = Convert.ToString(pDrCli["CHIDEXT"]);
            hcli.ChaveExterna = Convert.ToString(pDrCli["CHCHAVEEXT"]);
            hcli.DadosCliente.DadosCadastro.DataDeCadastro = Convert.ToDateTime(pDrCli["CHDTCAD"]);
            hcli.DadosCliente.DadosCadastro.UsuarioInclusao = Convert.ToString(pDrCli["CHUSUCAD"]);
            hcli.DadosCliente.DadosCadastro.DataDeAlteracao = Convert.ToDateTime(pDrCli["CHDTALT"]);
            hcli.DadosCliente.DadosCadastro.UsuarioAlteracao = Convert.ToString(pDrCli["CHUSUALT"]);
            hcli.DadosCliente.CpfRepresentanteLegal = Convert.ToString(pDrCli["CHCPFREPR"]);
            hcli.DadosCliente.NomeRepresentanteLegal = Convert.ToString(pDrCli["CHNOMEREPR"]);
            // The same guard as the live mapper. Here the sets come from the history address and
            // phone procedures.
            if (pDsEnd != null && pDsEnd.Tables.Count > 0 && pDsEnd.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow dr in pDsEnd.Tables[0].Rows)
                {
                    Endereco end = new Endereco();
                    // History address columns carry the CEH prefix, so a column renamed in only
                    // one of the two result sets breaks only one mapper.
                    end.TipoEndereco = IXTEREN.Padrao.DML.Tipos.ConverterTipoEndereco(Convert.ToInt32(dr["CEHTPEND"]));
                    end.CEP = Convert.ToString(dr["CEHCEP"]);
                    end.Logradouro = Convert.ToString(dr["CEHEND"]);
                    end.Numero = Convert.ToString(dr["CEHNREND"]);
                    end.Complemento = Convert.ToString(dr["CEHCMPLTO"]);
                    end.Bairro = Convert.ToString(dr["CEHBAIRRO"]);
                    end.Cidade = Convert.ToString(dr["CEHCIDADE"]);
                    end.UF = Convert.ToString(dr["CEHUF"]);
                    end.Latitude = Convert.ToString(dr["CEHLATITUDE"]);
                    end.Longitude = Convert.ToString(dr["CEHLONGITUDE"]);
                    hcli.DadosCliente.Enderecos.Add(end);
                }
            }
            if (pDsFone != null && pDsFone.Tables.Count > 0 && pDsFone.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow dr in pDsFone.Tables[0].Rows)
                {
                    Telefone fone = new Telefone();
                    // History phone columns carry the CTH prefix, and the conversions match the
                    // live mapper.
                    fone.TipoTelefone = Padrao.DML.Tipos.ConverterTipoTelefone(Convert.ToInt32(dr["CTHTPTEL"]));
                    fone.DDD = Convert.ToString(dr["CTHDDD"]);
                    fone.NumeroTelefone = Convert.ToString(dr["CTHFONE"]);
                    fone.Operadora = Padrao.DML.Tipos.ConverterTipoOperadora(Convert.ToInt32(dr["CTHOPERADORA"]));
                    hcli.DadosCliente.Telefones.Add(fone);
                }
            }
            return hcli;
        }

        /// <summary> preenche a lista de atualizacao</summary>
        /// <param name="pDrCli">DataRow da atualizacao cadastral</param>
        /// <returns>Atualizacao cadastral preenchida</returns>
        private ClienteAtualizacao PreencherDataSetClienteAtualizacao(DataRow pDrCli)
        {
            // Maps one update row. The int and date columns, CACODCLINOVO among them, throw on
            // DBNull, so the procedure must return values for all of them.
            ClienteAtualizacao clac = new ClienteAtualizacao();
            clac.ID = Convert.ToInt32(pDrCli["CAID"]);
            clac.CodigoCliente = Convert.ToInt32(pDrCli["CACODCLI"]);
            clac.CodigoHistoricoCliente = Convert.ToInt32(pDrCli["CACODHCLI"]);
            clac.NomeCliente = Convert.ToString(pDrCli["CANOMECLI"]);
            clac.CPF = Convert.ToString(pDrCli["CACPF"]);
            clac.DataCadastro = Convert.ToDateTime(pDrCli["CADTCAD"]);
            clac.UsuarioCadastro = Convert.ToString(pDrCli["CAUSUCAD"]);
            clac.DataAlteracao = Convert.ToDateTime(pDrCli["CADTALT"]);
            clac.UsuarioAlteracao = Convert.ToString(pDrCli["CAUSUALT"]);
            // The status is kept both as the converted enum and as the raw CASITCAD text. The raw
            // text is read a second time from the same column.
            clac.StatusCadastro =TiposCartao.ConverterTipoSituacaoProposta(Convert.ToString(pDrCli["CASITCAD"]));
            clac.StatusCadastroString = Convert.ToString(pDrCli["CASITCAD"]);
            // CodigoClienteNovo is read as a separate code from CodigoCliente and
            // CodigoHistoricoCliente.
            clac.CodigoClienteNovo = Convert.ToInt32(pDrCli["CACODCLINOVO"]);
            return clac;
        }

        #endregion

        #region Métodos Auxiliares para Documentos Cliente

        /// <summary>Consultar os documnetos do cliente</summary>
        /// <param name="pCPF">CPF do cliente</param>
        /// <returns>Lista de documentos do cliente</returns>
        public PropostaDocumentos ConsultarDocumentosCliente(string pCPF)
        {
            // The CPF is the only argument. It must match the format the documents were stored
            // with by IncluirDocumento.
            object[] parameters = { pCPF };
            DataSet dsRetorno = AcessoTabelasIXTEREN.ObterRegistros(PROC_CLIENTE_DOCUMENTOS_CONSULTAR, ref parameters);
            PropostaDocumentos pdocs = new PropostaDocumentos();
            // Unlike the client lookups, this checks Tables.Count, so a result with no table
            // yields an empty collection instead of an exception.
            if (dsRetorno.Tables.Count > 0 && dsRetorno.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow dr in dsRetorno.Tables[0].Rows)
                    pdocs.Add(PreencherDataSetClienteDocumento(dr));
            }
            return pdocs;
        }

        /// <summary>Consultar o documto de acordo com o tipo</summary>
        /// <param name="pCPF">CPF do cliente</param>
        /// <param name="pTipoDocumento">Tipo do documento</param>
        /// <returns>Lista de documentos do cliente do tipo informado</returns>
        public PropostaDocumentos ConsultarDocumentosCliente(string pCPF, IXTEREN.Padrao.Tipos.TipoDocumento pTipoDocumento)
        {
            // The document type is sent as its underlying integer, the same number the mapper
            // later turns back into the enum with ConverterTipoDocumento.
            object[] parameters = { pCPF, (int)pTipoDocumento };
            DataSet dsRetorno = AcessoTabelasIXTEREN.ObterRegistros(PROC_CLIENTE_DOCUMENTOS_CONSULTAR_TIPO, ref parameters);
            PropostaDocumentos pdocs = new PropostaDocumentos();
            // Same empty-result handling as the CPF-only overload: an empty collection, never
            // null.
            if (dsRetorno.Tables.Count > 0 && dsRetorno.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow dr in dsRetorno.Tables[0].Rows)
                    pdocs.Add(PreencherDataSetClienteDocumento(dr));
            }
            return pdocs;
        }

        /// <summary>Incluir um documento do cliente</summary>
        /// <param name="pCPF">CPF do cliente</param>
        /// <param name="pNomeArquivo">Nome do arquivo</param>
        /// <param name="pTipoDocumento">Tipo do documento</param>
        /// <param name="pExtensao">Extensao do arquivo</param>
        /// <param name="pTamanho">Tamanho do arquivo</param>
        /// <param name="pCodigoUsuario">Codigo do usuario</param>
        public void IncluirDocumento(string pCPF, string pNomeArquivo, IXTEREN.Padrao.Tipos.TipoDocumento pTipoDocumento, string pExtensao, int pTamanho, int pCodigoUsuario)
        {
            // The extension is upper-cased before storing, so png and PNG are saved alike. A null
            // pExtensao throws NullReferenceException before the procedure runs. The type goes as
            // its integer, followed by the user code and current time.
            object[] parameters = { pCPF, pNomeArquivo, (int)pTipoDocumento, pExtensao.ToUpper(), pTamanho, pCodigoUsuario, System.DateTime.Now };
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_CLIENTE_DOCUMENTOS_INCLUIR, ref parameters);
        }

        /// <summary>Excluir um documento de um cliente</summary>
        /// <param name="pIDArquivo">ID do arquivo</param>
        /// <param name="pCodigoUsuario">Codigo do usuario</param>
        public void ExcluirDocumento(int pIDArquivo, int pCodigoUsuario)
        {
            // Documents are removed by file ID, not by CPF. The user and time are sent with the
            // request.
            object[] parameters = { pIDArquivo, pCodigoUsuario, System.DateTime.Now };
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_CLIENTE_DOCUMENTOS_EXCLUIR, ref parameters);
        }

        /// <summary> Gravar o ID endereco Servico BMP </summary>
        /// <param name="pCodigoCliente">Codigo do cliente</param>
        /// <param name="pIDEndereco">ID endereco</param>
        public void GravarIdEnderecoBMP(int pCodigoCliente, string pIDEndereco)
        {
            // Sends the client code and the address ID as given. No address type is passed.
            object[] parameters = { pCodigoCliente, pIDEndereco };
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_CLIENTE_ENDERECO_ATUALIZAR_ID_BMP, ref parameters);
        }


        /// <summary>Preenche o documento a partir do DataSet</summary>
        /// <param name="dr">DataRow do documento</param>
        private PropostaDocumento PreencherDataSetClienteDocumento(DataRow dr)
        {
            // The nested DadosCadastro initializer has no new, so it sets properties on the
            // instance PropostaDocumento already exposes. That property must be non-null after
            // construction, or this throws NullReferenceException. The extension text and document
            // type code are converted back to their enums.
            return new PropostaDocumento
            {
                IDArquivo = Convert.ToInt32(dr["CDIDARQ"]),
                CPF = Convert.ToString(dr["CDCPF"]),
                NomeArquivo = Convert.ToString(dr["CDNOMEARQ"]),
                ExtensaoArquivo = TiposCartao.ConverterTipoExtensaoArquivo(Convert.ToString(dr["CDEXTENSAO"])),
                Tamanho = Convert.ToInt32(dr["CDTAMANHO"]),
                TipoDocumento = TiposCartao.ConverterTipoDocumento(Convert.ToInt32(dr["CDTIPODOC"])),
                DadosCadastro =
                {
                    UsuarioInclusao = Convert.ToString(dr["CDUSUCAD"]),
                    DataDeCadastro = Convert.ToDateTime(dr["CDDTCAD"]),
                    UsuarioAlteracao = Convert.ToString(dr["CDUSUALT"]),
                    DataDeAlteracao = Convert.ToDateTime(dr["CDDTALT"])
                }
            };
        }

        #endregion

        #region Copiar Cliente

        /// <summary>Copiar um o cadastro de um cliente</summary>
        /// <param name="pCodigoCliente">Codigo do cliente a copiar</param>
        /// <param name="pNomeCliente">Nome do cliente</param>
        /// <param name="pNumeroBeneficio">Numero do beneficio</param>
        /// <param name="pMatriculaInstituidor">Matricula do instituidor</param>
        /// <param name="pDataNascimento">Data de nascimento</param>
        /// <param name="pMesAnoContraCheque">Mes/ano do contracheque</param>
        /// <param name="pIdentificadorMargem">Identificador da margem</param>
        /// <param name="pLoginusuario">Login do usuario</param>
        /// <returns>Codigo do cliente copiado</returns>
        public int CopiarCadastroCliente(int pCodigoCliente, string pNomeCliente, string pNumeroBeneficio, string pMatriculaInstituidor, DateTime pDataNascimento, string pMesAnoContraCheque,
            string pIdentificadorMargem, string pLoginusuario)
        {
            // Placeholder for the output slot that receives the code of the copy.
            int codigoClone = 0;
            // Sends the source client code and the fields that differ on the copy, then the user
            // and current time. The trailing slot returns the new client's code.
            object[] parameters = { pCodigoCliente, pNomeCliente, pNumeroBeneficio, pMatriculaInstituidor, pDataNascimento, pMesAnoContraCheque,
                pIdentificadorMargem, pLoginusuario, System.DateTime.Now, codigoClone };
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_CLIENTE_COPIAR, ref parameters);
            // Reads the new code from the last slot, as IncluirCliente does. For example, copying
            // client 315 and getting back 4522 returns 4522, while 315 stays unchanged in the
            // caller's hands.
            codigoClone = Convert.ToInt32(parameters[parameters.Length - 1]);
            return codigoClone;
        }


        #endregion
    }
}
