using IXTEREN.Util;
using IXTEREN.Padrao.Compartilhados;
using IXTEREN.Padrao.Interfaces;
using System;
using static IXTEREN.Padrao.DML.Tipos;
using IXTEREN.Padrao.Modelos;
using NLog;

namespace IXTEREN.Cartao.DML
{
    #region Classe Cliente

    /// <summary>
    /// Informações referente ao cliente do cartão
    /// </summary>
    /// <remarks>
    /// Os campos que não são explicados, devem seguir os nomes conforme descritos no CLIENTE ou na REFERÊNCIABANCÁRIA, conforme seu contexto semântico.
    /// </remarks>
    /// 
    [Serializable]
    public class Cliente : IBaseCliente
    {
        #region Declarações

        /// <summary>
        /// The trailing comments give the matching column names from CLIENTE or REFERENCIABANCARIA,
        /// so keep them aligned with the schema when renaming.
        /// </summary>
        private Int32 _codigo;                      //CODIGOCLIENTE
        private Int32 _codigoProponente;            //CODIGOPROPONENTE
        private DadosPessoais _dadosCliente;        //DADOSCLIENTE
        private String _nomeRef1;                   //NOME_REF1
        private String _dddRef1;                    //DDD_REF1
        private String _foneRef1;                   //FONE_REF1
        private String _nomeRef2;                   //NOME_REF2
        private String _dddRef2;                    //DDD_REF2
        private String _foneRef2;                   //FONE_REF2
        private DadosBancarios _referenciaBancaria; //REFERENCIABANCARIA
        private Conjuge _dadosConjuge;              //CONJUGE

        #endregion

        #region Propriedades

        /// <summary>
        /// Código do cliente no banco de dados
        /// </summary>
        public Int32 CodigoCliente
        {
            get { return _codigo; }
            set { _codigo = value; }
        }

        /// <summary>
        /// Código do cliente no sistema externo, em caso de aplicativos e etc.
        /// </summary>
        public string IDExterno { get; set; }

        /// <summary>
        /// Chave que representa o cliente no sistema externo, caso ele exista.
        /// </summary>
        /// <remarks>
        /// Em caso de aplicativo, trafegar o Token.
        /// </remarks>
        public string ChaveExterna { get; set; }

        /// <summary>
        /// Código do Histórico do cliente no banco de dados. 
        /// </summary>
        /// <remarks>
        /// O código do histórico é criado toda vez que inclui um cliente novo
        /// </remarks>
        public Int32 CodigoHistoricoCliente { get; set; }

        /// <summary>
        /// Código da proposta para qual o cliente está sendo cadastrado, ativo ou modificado
        /// </summary>
        /// <remarks>
        /// Ao efetuar consultas de clientes por interpreter ou IXTERENAcesso da IXTERENClientes, o CódigoProponente irá ser zero, e na gravação do DadosCliente e ReferênciaBancária, irá ser zero para a IXTERENClientes.
        /// </remarks>
        public Int32 CodigoProponente
        {
            get { return _codigoProponente; }
            set { _codigoProponente = value; }
        }

        /// <summary>
        /// Método para acessar os dados pessoais do cliente para o cartão.
        /// </summary>
        public DadosPessoais DadosCliente
        {
            // Created on first read, so this getter never returns null; assigning null only resets
            // it until the next read.
            get
            {
                if (_dadosCliente == null)
                {
                    _dadosCliente = new DadosPessoais();
                }
                return _dadosCliente;
            }
            set { _dadosCliente = value; }
        }

        public String NomeRef1
        {
            get { return _nomeRef1; }
            set { _nomeRef1 = value; }
        }

        public String DDDRef1
        {
            get { return _dddRef1; }
            set { _dddRef1 = value; }
        }

        public String FoneRef1
        {
            get { return _foneRef1; }
            set { _foneRef1 = value; }
        }

        public String NomeRef2
        {
            get { return _nomeRef2; }
            set { _nomeRef2 = value; }
        }

        public String DDDRef2
        {
            get { return _dddRef2; }
            set { _dddRef2 = value; }
        }

        public String FoneRef2
        {
            get { return _foneRef2; }
            set { _foneRef2 = value; }
        }

        /// <summary>
        /// Propriedade para dados bancários do cliente
        /// </summary>
        public DadosBancarios ReferenciaBancaria
        {
            // Created on first read, like DadosCliente, so callers can set bank fields without
            // checking for null first.
            get
            {
                if (_referenciaBancaria == null)
                {
                    _referenciaBancaria = new DadosBancarios();
                }
                return _referenciaBancaria;
            }
            set { _referenciaBancaria = value; }
        }

        /// <summary>
        /// Propriedade para dados do cônjuge
        /// </summary>        
        public Conjuge DadosConjuge
        {
            // Created on first read, so a client without a spouse still exposes an empty Conjuge
            // object instead of null.
            get
            {
                if (_dadosConjuge == null)
                {
                    _dadosConjuge = new Conjuge();
                }
                return _dadosConjuge;
            }
            set { _dadosConjuge = value; }
        }

        /// <summary>
        /// Property comum para a Retenção / Cliente Temporário para mostrar o CPF
        /// </summary>
        public string CPF
        {
            get
            {
                // Unlike the other accessors, this does not create DadosPessoais when it is
                // missing; it returns "" so that reading the CPF never allocates an empty client.
                return _dadosCliente?.CPF ?? "";
            }
        }

        #endregion

        #region Construtor

        /// <summary>
        /// A parameterless constructor keeps the type usable by serializers that construct it
        /// before setting its properties.
        /// </summary>
        public Cliente() : base() { }

        #endregion

        #region Classes

        /// <summary>
        /// Informações de RG do cliente
        /// </summary>
        [Serializable]
        public class RG
        {
            private String _numero;
            /// <summary>
            /// Defaults to DateTime.MinValue when unset, which cannot be told apart from a real
            /// date unless callers check for it.
            /// </summary>
            private DateTime _dataEmissao;
            private String _locEmissao;
            private String _ufEmissao;

            public String Numero
            {
                get { return _numero; }
                set { _numero = value; }
            }
            public DateTime DataEmissao
            {
                get { return _dataEmissao; }
                set { _dataEmissao = value; }
            }
            /// <summary>
            /// Órgão emissor do RG, Ex. SSP, IFP.
            /// </summary>
            public String LocalEmissao
            {
                get { return _locEmissao; }
                set { _locEmissao = value; }
            }
            public String UFEmissao
            {
                get { return _ufEmissao; }
                set { _ufEmissao = value; }
            }

        }

        /// <summary>
        /// Informações de emprego do cliente
        /// </summary>

        [Serializable]
        public class Empresa
        {
            private String _cnpj;
            private String _nomeEmpresa;
            private DateTime _dataAdmissao;
            private Int32 _codigoProfissao;
            private String _descricaoProfissao;
            private String _cargo;
            /// <summary>
            /// Stored as Double, so monetary sums can carry binary rounding error.
            /// </summary>
            private Double _renda;
            private Double _outrasRendas;
            private String _numeroBeneficio;
            private TiposCartao.NaturezaOcupacao _naturezaOcupacao;

            public String CNPJ
            {
                get { return _cnpj; }
                set { _cnpj = value; }
            }
            public String NomeEmpresa
            {
                get { return _nomeEmpresa; }
                set { _nomeEmpresa = value; }
            }
            public DateTime DataAdmissao
            {
                get { return _dataAdmissao; }
                set { _dataAdmissao = value; }
            }
            public Int32 CodigoProfissao
            {
                get { return _codigoProfissao; }
                set { _codigoProfissao = value; }
            }
            public String DescricaoProfissao
            {
                get { return _descricaoProfissao; }
                set { _descricaoProfissao = value; }
            }
            public String Cargo
            {
                get { return _cargo; }
                set { _cargo = value; }
            }
            public Double Renda
            {
                get { return _renda; }
                set { _renda = value; }
            }
            /// <summary>
            /// Renda que não provem do emprego
            /// </summary>
            public Double OutrasRendas
            {
                get { return _outrasRendas; }
                set { _outrasRendas = value; }
            }
            /// <summary>
            /// Número do Benefício do INSS do cliente
            /// </summary>
            public String NumeroBeneficio
            {
                get { return _numeroBeneficio; }
                set { _numeroBeneficio = value; }
            }
            /// <summary>
            /// Matrícula do instituidor do empegador
            /// </summary>
            public String MatriculaInstituidor { get; set; }
            /// <summary>
            /// Identificador da Margem do Instituidor
            /// </summary>
            public String IdentificadorMargem { get; set; }
            /// <summary>
            /// Mes e Ano de referência do contracheque do cliente.
            /// </summary>
            public String MesAno_ContraCheque { get; set; }

            public TiposCartao.NaturezaOcupacao NaturezaOcupacao
            {
                get { return _naturezaOcupacao; }
                set { _naturezaOcupacao = value; }
            }

        }

        /// <summary>
        /// Informações bancárias do cliente
        /// </summary>
        ///
        [Serializable]
        public class DadosBancarios
        {
            private TipoConta _tipoConta;
            private String _numeroBanco;
            private String _agencia;
            private String _conta;
            /// <summary>
            /// Kept separate from the account number, so the check digit must not be appended to
            /// Conta.
            /// </summary>
            private String _dvConta; //Dígito verificador da conta

            public TipoConta TipoConta
            {
                get { return _tipoConta; }
                set { _tipoConta = value; }
            }
            public String NumeroBanco
            {
                get { return _numeroBanco; }
                set { _numeroBanco = value; }
            }
            public String Agencia
            {
                get { return _agencia; }
                set { _agencia = value; }
            }
            public String Conta
            {
                get { return _conta; }
                set { _conta = value; }
            }
            public String DVConta
            {
                get { return _dvConta; }
                set { _dvConta = value; }
            }

        }

        /// <summary>
        /// Informações sobre o cônjuge do cliente
        /// </summary>
        [Serializable]
        public class Conjuge
        {
            private String _nomeConjuge;
            private String _cpfConjuge;
            /// <summary>
            /// Defaults to DateTime.MinValue when no spouse is provided.
            /// </summary>
            private DateTime _dataNascimentoConjuge;
            private String _rgConjuge;
            private Double _rendaConjuge;

            public String NomeConjuge
            {
                get { return _nomeConjuge; }
                set { _nomeConjuge = value; }
            }
            public String CPFConjuge
            {
                get { return _cpfConjuge; }
                set { _cpfConjuge = value; }
            }
            public DateTime DataNascimentoConjuge
            {
                get { return _dataNascimentoConjuge; }
                set { _dataNascimentoConjuge = value; }
            }
            public String RGConjuge
            {
                get { return _rgConjuge; }
                set { _rgConjuge = value; }
            }
            public Double RendaConjuge
            {
                get { return _rendaConjuge; }
                set { _rendaConjuge = value; }
            }
        }

        /// <summary>
        /// Informações referentes a dados pessoais do cliente
        /// </summary>
        [Serializable]
        public class DadosPessoais
        {
            private String _nomeCliente;
            /// <summary>
            /// Holds the person type that TipoPessoa exposes; the field name is used as it stands.
            /// </summary>
            private TipoPessoa _tipoPesso;
            private String _cpf;
            private DateTime _dataNascimento;
            private RG _rg;
            private String _cidadeNatal;
            private String _ufNatal;
            private Sexo _sexo;
            private EstadoCivil _estadoCivil;
            private TipoResidencia _tipoResidencia;
            private String _tempoResidencia;
            private String _nomePai;
            private String _nomeMae;
            private Empresa _empresa;
            private Enderecos _enderecos;
            private Telefones _telefones;
            private BaseCadastro _dadosCadastro;
            private String _email;
            /// <summary>
            /// Identifica se o cliente é aposentado.
            /// </summary>
            /// <remarks>
            /// É ignorada em caso de pessoa jurídica.
            /// </remarks>
            public bool? Aposentado { get; set; }

            /// <summary>
            /// Nome do Representante Legal
            /// </summary>
            /// <remarks>
            /// Deve ser preenchido somente para pessoa jurídica
            /// </remarks>
            public String NomeRepresentanteLegal { get; set; }
            /// <summary>
            /// CPF do representante Legal
            /// </summary>
            /// <remarks>
            /// Deve ser preenchido somente para pessoa jurídica
            /// </remarks>
            public String CpfRepresentanteLegal { get; set; }
            /// <summary>
            /// Nome do cliente para qualificação
            /// </summary>
            /// <remarks>
            /// Quando PF, Nome Cliente. Quando PJ, razão social
            /// </remarks>
            public String NomeCliente { get => _nomeCliente; set => _nomeCliente = value; }
            /// <summary>
            /// Nome do cliente para emissão de cartão
            /// </summary>
            /// <remarks>
            /// É configurado automaticamente com o nome do cliente, contudo em caso de modificação via BackOffice, pode-se adotar nomes com até 20 caracteres para impressão no cartão.
            /// </remarks>
            public String NomeClienteCartao { get; set; }
            /// <summary>
            /// Tipo de pessoa do cliente (Física / Jurídica)
            /// </summary>
            /// <remarks>
            /// Esse campo serve para a correta alimentação do Tipo de pessoa no Backoffice e em cliente para a busca das consultas
            /// </remarks>
            public TipoPessoa TipoPessoa { get => _tipoPesso; set => _tipoPesso = value; }
            /// <summary>
            /// Holds the value read by Cliente.CPF, which returns "" when DadosCliente was never
            /// created.
            /// </summary>
            public String CPF { get => _cpf; set => _cpf = value; }
            public DateTime DataNascimento { get => _dataNascimento; set => _dataNascimento = value; }
            /// <summary>
            /// Informações de registro do cliente, irá conter o RG, suas informações de emissão e tais
            /// </summary>
            /// <remarks>
            /// Essa propriedade se chama Registro e NÃO RG pois o sistema de classes não pode ter duas propriedades ou duas classes com mesmo nome, também não pode ser criada uma propriedade com mesmo nome de Namespace, ex: IXTEREN.Cartao.
            /// </remarks>
            public RG Registro
            {
                // Created on first read, so Registro is never null when read, even if it was
                // assigned null before.
                get
                {
                    if (_rg == null)
                    {
                        _rg = new RG();
                    }
                    return _rg;
                }
                set { _rg = value; }
            }
            public String CidadeNatal { get => _cidadeNatal; set => _cidadeNatal = value; }
            public String UFNatal { get => _ufNatal; set => _ufNatal = value; }
            public Sexo Sexo { get => _sexo; set => _sexo = value; }
            public EstadoCivil EstadoCivil { get => _estadoCivil; set => _estadoCivil = value; }
            public TipoResidencia TipoResidencia { get => _tipoResidencia; set => _tipoResidencia = value; }
            public String TempoResidencia { get => _tempoResidencia; set => _tempoResidencia = value; }
            public String NomePai { get => _nomePai; set => _nomePai = value; }
            public String NomeMae { get => _nomeMae; set => _nomeMae = value; }
            /// <summary>
            /// Informações referentes a empresa onde o cliente trabalha
            /// </summary>
            public Empresa DadosEmpresa
            {
                // Created on first read, so the job data can be filled field by field without a
                // null check.
                get
                {
                    if (_empresa == null)
                    {
                        _empresa = new Empresa();
                    }
                    return _empresa;
                }
                set { _empresa = value; }
            }
            /// <summary>
            /// Para acessar os endereços do cliente
            /// </summary>
            public Enderecos Enderecos
            {
                // Created on first read, so Enderecos is never null when read.
                get
                {
                    if (_enderecos == null)
                    {
                        _enderecos = new Enderecos();
                    }
                    return _enderecos;
                }
                set { _enderecos = value; }
            }
            /// <summary>
            /// Para acessar os telefones do cliente
            /// </summary>
            public Telefones Telefones
            {
                // Created on first read, so Telefones is never null when read.
                get
                {
                    if (_telefones == null)
                    {
                        _telefones = new Telefones();
                    }
                    return _telefones;
                }
                set { _telefones = value; }
            }
            /// <summary>
            /// Informação da tabela de biometria do cliente
            /// </summary>
            /// <remarks>
            /// Para visualização de ID e consultas via API
            /// </remarks>
            public BaseCadastro DadosCadastro
            {
                // Created on first read; uses "is null" so that any equality operator defined on
                // BaseCadastro is bypassed.
                get
                {
                    if (_dadosCadastro is null)
                    {
                        _dadosCadastro = new BaseCadastro();
                    }
                    return _dadosCadastro;
                }
                set { _dadosCadastro = value; }
            }
            /// <summary>
            /// E-mail do cliente
            /// </summary>
            public String Email
            {
                get { return _email; }
                set { _email = value; }
            }

            /// <summary>
            /// Código do Ramo de atividade da empresa do para Pessoa Jurídica
            /// </summary>
            public string RamoAtividade { get; set; }

            /// <summary>
            /// Informa se a instalação é residencial ou comercial
            /// </summary>
            /// <remarks>
            /// Obrigatório para pessoa Jurídica
            /// </remarks>
            public TipoInstalacao TipoInstalacao { get; set; }

            /// <summary>
            /// Informa se o cliente possui Carteira Nacional de Habilitação (CNH)
            /// </summary>
            public bool PossuiCNH { get; set; }
        }

        #endregion
    }

    #endregion
}
