/*
 * Declares the data access for clients and the records attached to them. It covers inserting,
 * changing and looking up clients by CPF, code, benefit, proposal or login; their addresses,
 * documents and bank details; and cadastral update requests, which carry a status that moves
 * through change and approval calls. Some members key on the client code and others on CPF or on
 * an update id, so callers must pass the identifier each one expects.
 */
using IXTEREN.Cartao.DML;

namespace IXTEREN.Cartao.DAL
{
    internal interface IDispatcherCliente
    {
        /// <summary>
        /// The plain insert and the history insert both take the whole Cliente and return an int;
        /// the update insert also takes a cadastral status and the login.
        /// </summary>
        int IncluirCliente(Cliente pCli);
        int IncluirHistoricoCliente(Cliente pCli);
        int IncluirAtualizacaoCliente(Cliente pCli, TiposCartao.TipoSituacaoProposta pStatusCadastro, string pLoginUsuario);
        void AlterarCliente(Cliente pCli);
        /// <summary>
        /// Coordinates are passed as strings, and the address is identified by client code, CEP and
        /// number.
        /// </summary>
        void AlterarEnderecoLatLgn(int pCodigoCliente, string pCep, string pNumero, string pLatitude, string pLongitude);
        /// <summary>
        /// Addresses are keyed by client code and TipoEndereco, and ExcluirEnderecoCliente takes
        /// the same pair.
        /// </summary>
        void IncluirEnderecoCliente(int pCodigoCliente, Padrao.DML.Tipos.TipoEndereco pTipoEndereco, string pCEP, string pLogradouro, string pNumero, string pComplemento, string pBairro, string pCidade, string pUF, string pLatitude, string pLongitude);
        /// <summary>
        /// A CPF or login lookup returns a Clientes collection, while lookups by code, benefit,
        /// proposal or history code return a single Cliente.
        /// </summary>
        DML.Clientes ConsultarCliente_CPF(string pCPF);
        Cliente ConsultarCliente_Codigo(int pCodigoCliente);
        Cliente ConsultarCliente_Beneficio(string pNumeroBeneficio);
        Cliente ConsultarCliente_Proposta(int pNumeroProposta);
        Cliente ConsultarClienteHistorico_Codigo(int pCodigoHistoricoCliente);
        /// <summary>
        /// Documents are added by CPF with file metadata but removed by file id; both calls take
        /// the acting user's code.
        /// </summary>
        void IncluirDocumento(string pCPF, string pNomeArquivo, Padrao.Tipos.TipoDocumento pTipoDocumento, string pExtensao, int pTamanho, int pCodigoUsuario);
        void ExcluirDocumento(int pIDArquivo, int pCodigoUsuario);
        DML.Clientes ObterListaClientes_Login(string pLogin);
        PropostaDocumentos ConsultarDocumentosCliente(string pCPF);
        /// <summary>
        /// This overload narrows the CPF's documents to one TipoDocumento.
        /// </summary>
        PropostaDocumentos ConsultarDocumentosCliente(string pCPF, Padrao.Tipos.TipoDocumento pTipoDocumento);
        /// <summary>
        /// Update requests are filtered by CPF and status, while AlterarStatusAtualizacaoCadastral
        /// and AprovarAtualizacaoCadastral act on a single request id.
        /// </summary>
        ClientesAtualizacao ConsultarAtualizacoesCliente(string pCPF, TiposCartao.TipoSituacaoProposta pStatusCadastro);
        /// <summary>
        /// Takes the client, the proposal and the acting user's code together.
        /// </summary>
        void ValidarCadastroCliente(int pCodigoCliente,
                                    int pNumeroProposta,
                                    int pCodigoUsuario);
        void ExcluirEnderecoCliente(int pCodigoCliente, Padrao.DML.Tipos.TipoEndereco pTipoEndereco);
        void AlterarStatusAtualizacaoCadastral(int pID, TiposCartao.TipoSituacaoProposta pStatusCadastro, string pLoginUsuario);
        void AprovarAtualizacaoCadastral(int pID, string pLoginUsuario);

        /// <summary>
        /// Atualiza a chave externa do cliente
        /// </summary>
        /// <param name="pCodigoCliente"></param>
        /// <param name="pChaveExterna"></param>
        void AtualizarClienteChaveExterna(int pCodigoCliente, string pChaveExterna);
        /// <summary>
        /// Atualiza o id_externo de um cliente
        /// </summary>
        /// <param name="pCodigoCliente"></param>
        void AtualizarClienteIDExterno(int pCodigoCliente, string pIDExterno);
        
        /// <summary>
        /// Atualiza os dados bancários do cliente
        /// </summary>
        /// <param name="pCodigoCliente"></param>
        /// <param name="pTipoConta"></param>
        /// <param name="pNrBanco"></param>
        /// <param name="pAgencia"></param>
        /// <param name="pConta"></param>
        /// <param name="pContaDV"></param>
        void AtualizarDadosBancarios(int pCodigoCliente,
                              Padrao.DML.Tipos.TipoConta pTipoConta,
                              string pNrBanco,
                              string pAgencia,
                              string pConta,
                              string pContaDV,
                              string pLoginUsuario);

        /// <summary>
        /// Stores an address id string against the client code.
        /// </summary>
        void GravarIdEnderecoBMP(int pCodigoCliente, string pIDEndereco);
        /// <summary>
        /// Atualizar os dados básicos do cliente. Atualiza Nome, Data de Nascimento, Sexo, Nome Pai e Nome Mãe
        /// </summary>
        /// <param name="pCodigoCliente"></param>
        /// <param name="pNomeCliente"></param> 
        /// <param name="pDataNascimento"></param> 
        /// <param name="pSexo"></param> 
        /// <param name="pNomePai"></param> 
        /// <param name="pNomeMae"></param> 
        /// <param name="pUsuario"></param> 
        void AtualizarClienteDadosBasicos(int pCodigoCliente, 
                                          string pNomeCliente, 
                                          System.DateTime pDataNascimento,
                                          Padrao.DML.Tipos.Sexo pSexo,
                                          string pNomePai,
                                          string pNomeMae,
                                          string pUsuario);
    }
}
