using System;
using System.Collections.Generic;
using System.Linq;
using IXTEREN.Acesso.DML;
using IXTEREN.Util;

namespace IXTEREN.Cartao.DML
{
    /// <summary>
    /// Promoter (a kind of Origem) with contact, bank account, access flags, DUT settings and
    /// webhook settings. Serializable, so the nested types must be serializable as well.
    /// </summary>
    [Serializable()]
    public class Promotora : Origem
    {
        private Matriz _matriz;
        private string _cnpj;
        private string _nomeFantasia;
        private List<string> _email;

        private Endereco _enderecoComercial;
        private Telefone _telefoneComercial;
        private Telefone _telefoneCelular;

        private Conta _conta;

        private bool _ativo;
        private bool _acessoSomenteConsultas;
        private bool _possuiConsultaInadimplencia;
        private bool _controlaDUT;
        private bool _controlaB1B2B3;
        private int _diasDUT;

        private BaseCadastro _dadosCadastro;

        /// <summary>
        /// Objeto Matriz da Promotora
        /// </summary>
        public Matriz MatrizPromotora
        {
            // Created on first read, so this getter never returns null, even when null has just
            // been assigned; that also means reading it is enough to create an empty Matriz.
            get
            {
                if (_matriz == null)
                {
                    this._matriz = new Matriz();
                }
                return _matriz;
            }
            set { _matriz = value; }
        }

        /// <summary>
        /// Nome da Promotora
        /// </summary>
        public string NomePromotora
        {
            // Alias for the inherited Descricao, so setting either one changes both.
            get { return this.Descricao; }
            set { this.Descricao = value; }
        }

        /// <summary>
        /// Código e Descrição
        /// </summary>
        public override string CodigoEDescricao
        {
            // Uses the trade name when it is not null or empty, otherwise Descricao. Example: code
            // 12 with trade name "Alfa" gives "12 - Alfa"; with no trade name it gives "12 - "
            // followed by Descricao.
            get
            {
                if (!string.IsNullOrEmpty(_nomeFantasia))
                    return this.Codigo + " - " + _nomeFantasia;

                return this.Codigo + " - " + this.Descricao;
            }
        }

        /// <summary>
        /// CNPJ
        /// </summary>
        public string CNPJ
        {
            get { return this._cnpj; }
            set { this._cnpj = value; }
        }

        /// <summary>
        /// Nome Fantasia
        /// </summary>
        public string NomeFantasia
        {
            get { return this._nomeFantasia; }
            set { this._nomeFantasia = value; }
        }

        /// <summary>
        /// Endereço Comercial
        /// </summary>
        public Endereco EnderecoComercial
        {
            // Created on first read like MatrizPromotora; a null assignment is replaced by an
            // empty Endereco the next time it is read.
            get
            {
                if (_enderecoComercial == null)
                {
                    this._enderecoComercial = new Endereco();
                }
                return _enderecoComercial;
            }
            set { _enderecoComercial = value; }
        }

        /// <summary>
        /// Telefone Comercial
        /// </summary>
        public Telefone TelefoneComercial
        {
            // Created on first read, so callers can set fields on it without a null check.
            get
            {
                if (_telefoneComercial == null)
                {
                    this._telefoneComercial = new Telefone();
                }
                return _telefoneComercial;
            }
            set { _telefoneComercial = value; }
        }

        /// <summary>
        /// Celular
        /// </summary>
        public Telefone TelefoneCelular
        {
            // Created on first read, the same as the commercial phone.
            get
            {
                if (_telefoneCelular == null)
                {
                    this._telefoneCelular = new Telefone();
                }
                return _telefoneCelular;
            }
            set { _telefoneCelular = value; }
        }

        /// <summary>
        /// Conta Crédito
        /// </summary>
        public Conta Conta
        {
            // Created on first read, so reading it always returns an object, possibly an empty
            // one.
            get
            {
                if (_conta == null)
                {
                    this._conta = new Conta();
                }
                return _conta;
            }
            set { _conta = value; }
        }

        /// <summary>
        /// E-mail
        /// </summary>
        public List<string> Email
        {
            // Unlike the address, phones and account, this list is not created on read and stays
            // null until assigned.
            get { return this._email; }
            set { this._email = value; }
        }

        /// <summary>
        /// Promotora esta ativa no sistema
        /// </summary>
        public bool Ativo
        {
            get { return this._ativo; }
            set { this._ativo = value; }
        }

        /// <summary>
        /// Indica se Promotora tem acesso Somente as Telas de Consultas
        /// </summary>
        public bool AcessoSomenteConsultas
        {
            get { return this._acessoSomenteConsultas; }
            set { this._acessoSomenteConsultas = value; }
        }

        /// <summary>
        /// Indica se Promotora tem acesso a consulta de inadimplência
        /// </summary>
        public bool PossuiConsultaInadimplencia
        {
            get { return this._possuiConsultaInadimplencia; }
            set { this._possuiConsultaInadimplencia = value; }
        }

        /// <summary>
        /// Promotora Controla DUT
        /// </summary>
        public bool ControlaDUT
        {
            get { return this._controlaDUT; }
            set { this._controlaDUT = value; }
        }

        /// <summary>
        /// Promotora Controla B1-B2-B3
        /// </summary>
        public bool ControlaB1B2B3
        {
            get { return this._controlaB1B2B3; }
            set { this._controlaB1B2B3 = value; }
        }

        /// <summary>
        /// Quantidade de Dias da DUT
        /// </summary>
        public int DiasDUT
        {
            // No range check is done here; any int is stored, including zero and negative values.
            get { return this._diasDUT; }
            set { this._diasDUT = value; }
        }

        /// <summary>
        /// Meta da Promotora
        /// </summary>
        public double ValorMeta { get; set; }

        /// <summary>
        /// Código do Plano da Promotora
        /// </summary>
        public int CodigoPlano { get; set; }

        /// <summary>
        /// Dados Cadastro da Promotora
        /// </summary>
        public BaseCadastro DadosCadastro
        {
            // Created on first read, so registration data is never null when read.
            get
            {
                if (_dadosCadastro == null)
                {
                    this._dadosCadastro = new BaseCadastro();
                }
                return _dadosCadastro;
            }
            set { _dadosCadastro = value; }
        }
        /// <summary>
        /// Código do banco refrente a promotora na central de operações
        /// </summary>
        public string CodigoBanco { get; set; }

        /// <summary>
        /// Matricula ou Nome do Gerente Responsável
        /// </summary>
        public string GerenteResponsavel { get; set; }

        /// <summary>
        /// URL de envio do WebHook Cartão
        /// </summary>
        public string UrlWebHook { get; set; }

        /// <summary>
        /// ApiKey utilizado para comunicação entre Promotora e realização do WebHost.
        /// </summary>
        public string ApiKeyWebHook { get; set; }
        /// <summary>
        /// URL de envio do WebHook Cartão
        /// </summary>
        public string UrlWebHook2 { get; set; }

        /// <summary>
        /// ApiKey utilizado para comunicação entre Promotora e realização do WebHost.
        /// </summary>
        public string ApiKeyWebHook2 { get; set; }

        /// <summary>
        /// Promotora pode visualizar documentos internos criados pelo Setor BackOffice
        /// </summary>
        public bool PermiteVisualizarDocumentosInternos { get; set; }
    }

    /// <summary>
    /// Serializable list of promoters; the list constructor copies the items.
    /// </summary>
    [Serializable()]
    public class Promotoras : List<Promotora>
    {
        public Promotoras() { }
        public Promotoras(List<Promotora> pList) : base(pList) { }

        /// <summary>
        /// Returns a new List&lt;Origem&gt; holding the same Promotora objects, not copies:
        /// changing an item through the result changes it in this list, while adding or removing
        /// items does not. An empty list gives an empty result.
        /// </summary>
        public List<Origem> PromotorasToOrigens()
        {
            List<Origem> retorno = new List<Origem>();
            retorno.AddRange(this.ToList().Cast<Origem>());
            return retorno;
        }
    }
}
