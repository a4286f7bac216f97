using IXTEREN.Padrao.Interfaces;
using IXTEREN.Padrao.Modelos;
using IXTEREN.Padrao.Tipos;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    /// <summary>
    /// File attached to a proposal. The DocumentoInterno flag controls whether it is shown, sent
    /// for signature or filed into a Bolsão.
    /// </summary>
    public class PropostaDocumento : IPropostaDocumento
    {
        /// <summary>
        /// Plain backing fields with no validation; Tamanho accepts any int, including zero and
        /// negative values.
        /// </summary>
        private int _idArquivo;
        private int _numeroProposta;
        private string _nomeArquivo;
        private TipoDocumento _tipoDocumento;
        private TipoExtensaoArquivo _extensaoArquivo;
        private int _tamanho;
        private IBaseCadastro _dadosCadastro;

        /// <summary>
        /// Identificador único do Arquivo
        /// </summary>
        public int IDArquivo
        {
            get { return this._idArquivo; }
            set { this._idArquivo = value; }
        }
        /// <summary>
        /// Número da Proposta
        /// </summary>
        public int NumeroProposta
        {
            get { return this._numeroProposta; }
            set { this._numeroProposta = value; }
        }

        /// <summary>
        /// Número da Operação (ADE) da Consignação caso for informado nos documentos
        /// </summary>
        public string NumeroOperacao { get; set; }

        /// <summary>
        /// Número da Operação (ADE) de Consignação enviada no arquivo Muma caso for informado nos documentos
        /// </summary>
        public string NumeroOperacaoConsignada { get; set; }

        /// <summary>
        /// Nome da Empregadora (Empresa que faz o desconto. Possui a contratação com o Orgão Pagador) Caso for informado nos documentos
        /// </summary>
        public string NomeEmpregador { get; set; }

        /// <summary>
        /// CPF do cliente caso for informado nos documentos
        /// </summary>
        public string CPF { get; set; }

        public string NomeArquivo
        {
            get { return this._nomeArquivo; }
            set { this._nomeArquivo = value; }
        }

        public TipoDocumento TipoDocumento
        {
            get { return this._tipoDocumento; }
            set { this._tipoDocumento = value; }
        }

        public TipoExtensaoArquivo ExtensaoArquivo
        {
            get { return this._extensaoArquivo; }
            set { this._extensaoArquivo = value; }
        }

        public int Tamanho
        {
            get { return this._tamanho; }
            set { this._tamanho = value; }
        }

        /// <summary>
        /// Interno ou vinculado a proposta
        /// False (Padrão) - Poderá ser vinculado a um Bolsão, Visualização no Autentique, Assinatura Digital ou Filtro em Relatórios e Consultas.
        /// True (Interno) - Arquivos que não serão vinculados a um Bolsão, se for Template será gerado com acesso interno. Não vai para assinatura, 
        /// não aparece na tela de Documentos, Filtro em Relatórios e Consultas.
        /// </summary>
        public bool DocumentoInterno { get; set; }

        /// <summary>
        /// Created on first read as a BaseCadastro, so the getter never returns null even after
        /// null is assigned.
        /// </summary>
        public IBaseCadastro DadosCadastro
        {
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
    }

    /// <summary>
    /// Holds the IPropostaDocumento interface rather than the concrete class, so other document
    /// implementations can be stored in it too; the list constructor copies the items.
    /// </summary>
    public class PropostaDocumentos : List<IPropostaDocumento>
    {
        public PropostaDocumentos() { }
        public PropostaDocumentos(List<IPropostaDocumento> pList) : base(pList) { }
    }
}
