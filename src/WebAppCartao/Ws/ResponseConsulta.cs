/*
 * Defines the serializable objects returned by the web-service queries. Most of them carry a
 * StatusProcessamento next to the query's own data, while ResponseEmpregadorPromotora,
 * ResponseEmpregadorOrgao, ResponseUsuariosListaEmail, PropostaContratoRefin and WsParcelasRefin
 * hold only item data. The Empregador lists derive from List<T> and add the status as an extra
 * property of the list object. ResponseUsuariosEmail and ResponseUsuariosListaEmail are the shapes
 * that WsAcessoService.ConsultarUsuariosEmail fills.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace WebAppCartao.Ws
{
    [Serializable()]
    public class ResponseEsteira
    {
        [SoapElement(ElementName = "StatusProcessamento")]
        public StatusProcessamento StatusProcessamento { get; set; }

        public ResponseEsteira()
        {

        }
    }

    [Serializable]
    public class ResponseSaldoDisponivel
    {
        [SoapElement(ElementName = "StatusProcessamento")]
        public StatusProcessamento StatusProcessamento { get; set; }

        /// <summary>
        /// Account number, Matricula and available value are each written under an element named
        /// like its property.
        /// </summary>
        [SoapElement(ElementName = "NumeroConta")]
        public string NumeroConta { get; set; }
        [SoapElement(ElementName = "Matricula")]
        public string Matricula { get; set; }
        [SoapElement(ElementName = "ValorDisponivel")]
        public double ValorDisponivel { get; set; }

        public ResponseSaldoDisponivel()
        {

        }

    }

    /// <summary>
    /// Has exactly the same members and element names as ResponseSaldoDisponivel.
    /// </summary>
    [Serializable]
    public class ResponseListaEmpregador
    {
        [SoapElement(ElementName = "StatusProcessamento")]
        public StatusProcessamento StatusProcessamento { get; set; }

        [SoapElement(ElementName = "NumeroConta")]
        public string NumeroConta { get; set; }
        [SoapElement(ElementName = "Matricula")]
        public string Matricula { get; set; }
        [SoapElement(ElementName = "ValorDisponivel")]
        public double ValorDisponivel { get; set; }

        public ResponseListaEmpregador()
        {

        }

    }


    [Serializable]
    public class ResponseEmpregadorPromotora
    {
        /// <summary>
        /// Starts at 0, so an unset employer code serializes as 0; the name field stays null until
        /// set.
        /// </summary>
        private int _codigoEmpregador = 0;
        private string _nomeEmpregador;

        public int CodigoEmpregador
        {
            get { return _codigoEmpregador; }
            set { _codigoEmpregador = value; }
        }
        public string NomeEmpregador
        {
            get { return _nomeEmpregador; }
            set { _nomeEmpregador = value; }
        }

        public ResponseEmpregadorPromotora()
        {

        }

    }

    /// <summary>
    /// A list of employer and promotora pairs that also carries the processing status as a property
    /// of the list object itself.
    /// </summary>
    [Serializable]
    public class ResponseEmpregadorPromotoras : List<ResponseEmpregadorPromotora>
    {
        public ResponseEmpregadorPromotoras()
        {
        }

        /// <summary>
        /// Builds the list from the elements of pList; StatusProcessamento stays null until
        /// assigned.
        /// </summary>
        public ResponseEmpregadorPromotoras(List<ResponseEmpregadorPromotora> pList) : base(pList)
        {

        }

        [SoapElement(ElementName = "StatusProcessamento")]
        public StatusProcessamento StatusProcessamento { get; set; }

    }

    /// <summary>
    /// Item of ResponseEmpregadorOrgaos: Codigo is a string, while CodigoEmpregador is an int that
    /// defaults to 0.
    /// </summary>
    [Serializable]
    public class ResponseEmpregadorOrgao
    {
        private string _codigo;
        private int _codigoEmpregador = 0;
        private string _nomeOrgao;

        public string Codigo
        {
            get { return _codigo; }
            set { _codigo = value; }
        }
        public int CodigoEmpregador
        {
            get { return _codigoEmpregador; }
            set { _codigoEmpregador = value; }
        }
        public string NomeOrgao
        {
            get { return _nomeOrgao; }
            set { _nomeOrgao = value; }
        }

        public ResponseEmpregadorOrgao()
        {

        }

    }

    [Serializable]
    public class ResponseEmpregadorOrgaos : List<ResponseEmpregadorOrgao>
    {
        public ResponseEmpregadorOrgaos()
        {
        }

        /// <summary>
        /// Copies the elements of pList; the status is not set here.
        /// </summary>
        public ResponseEmpregadorOrgaos(List<ResponseEmpregadorOrgao> pList) : base(pList)
        {

        }

        [SoapElement(ElementName = "StatusProcessamento")]
        public StatusProcessamento StatusProcessamento { get; set; }

    }

    [Serializable()]
    public class ResponseConsultarTabelasFinanciamento
    {
        [SoapElement(ElementName = "StatusProcessamento")]
        public StatusProcessamento StatusProcessamento { get; set; }

        /// <summary>
        /// The financing tables use the IXTEREN.Cartao.DML.TabsFin type directly and are returned
        /// together with the proposal type and the employer, promotora and product codes.
        /// </summary>
        [SoapElement(ElementName = "TabelasFinanciamento")]
        public IXTEREN.Cartao.DML.TabsFin TabelasFinanciamento { get; set; }
        [SoapElement(ElementName = "TipoProposta")]
        public IXTEREN.Cartao.DML.TiposCartao.TipoProposta TipoProposta { get; set; }
        [SoapElement(ElementName = "CodigoEmpregador")]
        public int CodigoEmpregador { get; set; }
        [SoapElement(ElementName = "CodigoPromotora")]
        public int CodigoPromotora { get; set; }
        [SoapElement(ElementName = "CodigoProduto")]
        public int CodigoProduto { get; set; }

        public ResponseConsultarTabelasFinanciamento()
        {

        }

    }

    [Serializable()]
    public class ResponseUsuariosEmail
    {
        [SoapElement(ElementName = "StatusProcessamento")]
        public StatusProcessamento StatusProcessamento { get; set; }

        /// <summary>
        /// Left null by ConsultarUsuariosEmail when no user matches or when the call fails before
        /// the list is created.
        /// </summary>
        [SoapElement(ElementName = "Usuarios")]
        public List<ResponseUsuariosListaEmail> Usuarios { get; set; }

        public ResponseUsuariosEmail()
        {

        }
    }

    [Serializable()]
    public class ResponseUsuariosListaEmail
    {
        [SoapElement(ElementName = "CodigoUsuario")]
        public int CodigoUsuario { get; set; }

        [SoapElement(ElementName = "Login")]
        public string Login { get; set; }

        [SoapElement(ElementName = "Nome")]
        public string Nome { get; set; }

        [SoapElement(ElementName = "CPF")]
        public string CPF { get; set; }

        [SoapElement(ElementName = "Email")]
        public string Email { get; set; }

        [SoapElement(ElementName = "TipoUsuario")]
        public IXTEREN.Acesso.DML.TiposAcesso.TipoUsuario TipoUsuario { get; set; }

        [SoapElement(ElementName = "CodigoExterno")]
        public string CodigoExterno { get; set; }

        [SoapElement(ElementName = "CodigoOrigem")]
        public int CodigoOrigem { get; set; }

        /// <summary>
        /// DescricaoOrigem is empty when the user's type has no description lookup, and
        /// CodigoPromotora and DescricaoPromotora are 0 and empty when the user has no promotora
        /// origin.
        /// </summary>
        [SoapElement(ElementName = "DescricaoOrigem")]
        public string DescricaoOrigem { get; set; }

        [SoapElement(ElementName = "CodigoPromotora")]
        public int CodigoPromotora { get; set; }

        [SoapElement(ElementName = "DescricaoPromotora")]
        public string DescricaoPromotora { get; set; }

        public ResponseUsuariosListaEmail()
        {

        }
    }

    [Serializable]
    public class PropostaContratoRefin
    {
        /// <summary>
        /// The property NumeroContrato is written under the element name Contrato, not under its
        /// own name.
        /// </summary>
        [SoapElement(ElementName = "Contrato")]
        public string NumeroContrato { get; set; }

        [SoapElement(ElementName = "ValorRefin")]
        public double ValorRefin { get; set; }

        /// <summary>
        /// Installments of this contract, each with its number and refinanced value.
        /// </summary>
        [SoapElement(ElementName = "ParcelasRefin")]
        public List<WsParcelasRefin> ParcelasRefin { get; set; }

        public PropostaContratoRefin()
        {
        }
    }

    /// <summary>
    /// A plain list of refinancing contracts, with no status of its own.
    /// </summary>
    [Serializable]
    public class PropostaContratosRefin : List<PropostaContratoRefin>
    {
        public PropostaContratosRefin()
        {
        }

        public PropostaContratosRefin(List<PropostaContratoRefin> pList)
            : base(pList)
        {
        }
    }

    [Serializable]
    public class WsParcelasRefin
    {
        [SoapElement(ElementName = "NumeroParcela")]
        public int NumeroParcela { get; set; }

        [SoapElement(ElementName = "ValorRefinanciado")]
        public double ValorRefinanciado { get; set; }

        public WsParcelasRefin()
        {
        }
    }

    [Serializable()]
    public class ResponseConsultarComprovantesPagamento
    {
        [SoapElement(ElementName = "StatusProcessamento")]
        public StatusProcessamento StatusProcessamento { get; set; }

        /// <summary>
        /// ListaArquivos is a plain list of strings next to the status.
        /// </summary>
        [SoapElement(ElementName = "ListaArquivos")]
        public List<string> ListaArquivos { get; set; }

        public ResponseConsultarComprovantesPagamento()
        {

        }

    }

    [Serializable()]
    public class ResponseConsultaCliente
    {
        [SoapElement(ElementName = "StatusProcessamento")]
        public StatusProcessamento StatusProcessamento { get; set; }
        /// <summary>
        /// The client record is the IXTEREN.Cartao.DML.Cliente type itself, serialized under
        /// DadosCliente.
        /// </summary>
        [SoapElement(ElementName = "DadosCliente")]
        public IXTEREN.Cartao.DML.Cliente DadosCliente { get; set; }

        public ResponseConsultaCliente()
        {

        }

    }

}
