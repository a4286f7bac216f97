using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using IXTEREN.Padrao.Compartilhados;
using IXTEREN.Padrao.Tipos;
using IXTEREN.Acesso.DML;
using IXTEREN.Util;
using IXTEREN.Calculos;
using static IXTEREN.Cartao.DML.TiposCartao;

namespace IXTEREN.Cartao.DML
{
    #region Classe

    /// <summary>
    /// Informações gerais do Empregador
    /// </summary>    
    [Serializable]
    public class Empregador : Origem
    {
        #region Declarações

        /// <summary>
        /// Starts as an empty string instead of null, so it always serializes as text.
        /// </summary>
        public string Rubrica { get; set; } = string.Empty;
        private Double _valorMinimoParcela;
        private Double _valorMinimoSaque;
        private Boolean _ativo;
        private Boolean _possuiConsultaMargem;
        private Boolean _possuiReservaMargem;
        private DateTime _dataCadastro; 
        #endregion

        #region Propriedades

        /// <summary>
        /// Nome do Empregador
        /// </summary>
        /// <remarks>Setado na Descrição mesmo, já que é um descendente da classe Descrição</remarks>
        public String NomeEmpregador
        {
            // The name has no field of its own; it reads and writes the inherited Descricao, so
            // changing either one changes both.
            get { return Descricao; }
            set { Descricao = value; }
        }
        /// <summary>
        /// Valor mínimo da parcela possível de ser inserida na tomada de proposta do cliente
        /// </summary>
        public Double ValorMinimoParcela
        {
            get { return _valorMinimoParcela; }
            set { _valorMinimoParcela = value; }
        }
        /// <summary>
        /// Valor mínimo do saque possível de ser inserido na tomada de proposta do cliente
        /// </summary>
        public Double ValorMinimoSaque
        {
            get { return _valorMinimoSaque; }
            set { _valorMinimoSaque = value; }
        }
        /// <summary>
        /// Ativado ou desativado
        /// </summary>
        public Boolean Ativo
        {
            get { return _ativo; }
            set { _ativo = value; }
        }
        /// <summary>
        /// Flag que indica se este Empregador possui convênio com a clearing de margem ou suas acessorias terceirizadas
        /// </summary>
        /// <remarks>Se 'True' será notificada toda inclusão, modificação, exclusão e reserva de margem deste Empregador para a clearing via WS da mesma</remarks>
        public Boolean PossuiConsultaMargem
        {
            get { return _possuiConsultaMargem; }
            set { _possuiConsultaMargem = value; }
        }
        /// <summary>
        /// Flag que indica se este Empregador possui reserva de margem pela clearing
        /// </summary>
        public Boolean PossuiReservaMargem
        {
            get { return _possuiReservaMargem; }
            set { _possuiReservaMargem = value; }
        }
        
        public Boolean PossuiMargemExclusiva { get; set; }

        /// <summary>
        /// Data de cadastro do empregador
        /// </summary>
        public DateTime DataCadastro
        {
            get { return _dataCadastro; }
            set { _dataCadastro = value; }
        }
        
        /// <summary>
        /// Layout de Consignação do Empregador
        /// </summary>
        public LayoutConsignacao LayoutConsig { get; set; }
        /// <summary>
        /// Dia de corte do empregado
        /// </summary>
        public Int32 DiaCorte { get; set; }
        /// <summary>
        /// Dia de repasse do empregado
        /// </summary>
        public Int32 DiaRepasse { get; set; }
        /// <summary>
        /// Dia de vencimento do empregador
        /// </summary>
        public Int32 DiaVencimento { get; set; }
        /// <summary>
        /// Faixa de carêcia em meses do empregador
        /// </summary>
        /// <remarks>Obrigatória >1 </remarks>
        public Int32 FaixaDeCarencia { get; set; }
        /// <summary>
        /// Data do primeiro vencimento de todos os clientes do empregador
        /// </summary>
        public DateTime DataPrimeiroVencimento
        {
            get
            {
                // Recomputed on every read from today's date, so two reads on either side of
                // midnight can return different months.
                return DataPrimeiroVencimentoCalculada(DateTime.Now.Date);
            }
        }
        /// <summary>
        /// Computes the first due date from a base date. The due month is one month after the base,
        /// plus one more when the base day is past DiaCorte, plus FaixaDeCarencia months. Example:
        /// base 20 Jan, DiaCorte 15, carência 1, DiaVencimento 31 gives 20 Feb, then 20 Mar, then
        /// 20 Apr, and April has 30 days, so the result is 30 Apr.
        /// </summary>
        public DateTime DataPrimeiroVencimentoCalculada(DateTime pDataBase)
        {
            Int32 auxDiaCorte = DiaCorte;
            Int32 auxqtdeCarencia = FaixaDeCarencia;
            Int32 auxDiaVencimento = DiaVencimento;
            // The due date is always at least one month after the base date, even when the base
            // day falls before the cutoff.
            DateTime auxDataSimulacao = pDataBase.AddMonths(1);
            // A base day equal to DiaCorte still counts as inside the cutoff; only days strictly
            // after it push the date one month later.
            if (pDataBase.Day > auxDiaCorte)
            {
                auxDataSimulacao = auxDataSimulacao.AddMonths(1);
            }
            auxDataSimulacao = auxDataSimulacao.AddMonths(auxqtdeCarencia);
            // Moving to the last day of the month first means the clamp below compares against
            // that month's real length, so a day such as 31 never overflows into the next month.
            auxDataSimulacao = auxDataSimulacao.UltimoDiaDoMes();
            // When DiaVencimento exceeds the month's length it is clamped to the last day.
            // Example: 30 in February gives 28, or 29 in a leap year.
            if (auxDiaVencimento > auxDataSimulacao.UltimoDiaDoMes().Day)
            {
                auxDiaVencimento = auxDataSimulacao.UltimoDiaDoMes().Day;
            }
            // The date is assembled as a "dd/MM/yyyy" text with zero padding and parsed back
            // through Converter, so its result depends on that parser accepting this exact format.
            return Converter.StringToDatetimeISO(Convert.ToString(auxDiaVencimento).PadLeft(2, '0') + "/" + auxDataSimulacao.Month.ToString().PadLeft(2, '0') + "/" + auxDataSimulacao.Year);
        }
        /// <summary>
        /// Tamanho default que deve ser considerado para as matrículas que irão em remessa ou retorno, sendo completado com zeros à esquerda, ex: '228975' -> 0000228975
        /// </summary>
        public Int32 TamanhoMatricula { get; set; }
        /// <summary>
        /// Se o empregador necessita ter a matricula completada à esquerda com zeros caso tenha um número menor de caracteres, ex: '228975' -> 0000228975
        /// </summary>
        public Boolean CompletarMatricula { get; set; }
        /// <summary>
        /// Código do empregador utilizado junto à clearing e suas acessorias
        /// </summary>
        public String CodigoExterno { get; set; }
        /// <summary>
        /// Código de Convênio
        /// </summary>
        public String CodigoConvenio { get; set; }
        /// <summary>
        /// Propriedade que seta o Tipo de Consignataria que o Empregador é vinculado.
        /// </summary>
        public TipoConsignataria TipoConsignataria { get; set; }
        /// <summary>
        /// Informações referentes aos cartões que são consignados 
        /// </summary>
        public EmpregadorCartao CartaoConsignado { get; set; }
        /// <summary>
        /// True = Usa Idade do Produto por Política, False = Usa idade de cada Empregador
        /// </summary>
        public Boolean UtilizarPoliticaDeIdadeDoProduto { get; set; }

        /// <summary>
        /// CNPJ do Empregador
        /// </summary>
        public string  CNPJ { get; set; }

        /// <summary>
        /// Indica o tipo de configuração do dia de vencimento num empregador, valores esperados são: 'D'-Default, 'I'-Interno ou 'E'-Externo
        /// </summary>
        public string TipoDiaVencimento { get; set; }
        /// <summary>
        /// Limites de Idade Para operar la na tabela de produtos, dizendo qual a idade de acordo com a operação
        /// </summary>
        public List<ProdutoIdade> LimitesIdade { get; set; }
        /// <summary>
        /// Tipo de averbação do empregador
        /// </summary>
        public TipoAverbacaoEmpregador TipoAverbacaoEmpregador { get; set; }
        /// <summary>
        /// Informações de configurações para consignação
        /// </summary>
        public List<DadosConsignacao> DadosConsignacao { get; set; }
        /// <summary>
        /// Informações sobre o intermediador do empregador
        /// </summary>
        public List<DadosIntermediador> DadosIntermediador { get; set; }
        /// <summary>
        /// Indica se o empregador possui remessa de consignação
        /// </summary>
        public bool PossuiRemessaConsignacao { get; set; }

        #region Configuração NOVO MODELO DE CONSIG NEO
        /// <summary>
        /// Chave = codProduto Valor = Parcelas restantes
        /// </summary>
        public Dictionary<TipoProduto, Int32> configuracoesNeoConsig { get; set; }
        /// <summary> 
        /// Quantidade de Contratos permitidos por Empregador (1 ou 2)
        /// </summary>
        public int QuantidadeDeContratos { get; set; }
        /// <summary>
        /// Valor fixo ou percentual
        /// </summary>
        public TipoQuantidadeDeOperacoes TipoDeQuantidadeDeOperacoes { get; set; }
        /// <summary>
        /// Processadora da Margem
        /// </summary>
        public string ProcessadoraMargem { get; set; }
        /// <summary>
        /// Código da Verba para Consignação
        /// </summary>
        public string CodigoVerba { get; set; }
        /// <summary>
        /// Código do Serviço para Consignação
        /// </summary>
        public string CodigoServico { get; set; }
        /// <summary>
        /// Código do Cliente dentro do Empregador Consignado
        /// </summary>
        public string CodigoCliente { get; set; }
        /// <summary>
        /// Código Extra para varias processadoras eventualidades furadas de margem por estado
        /// </summary>
        public string CodigoExtra { get; set; }
        /// <summary>
        /// Código Adicional para vários casos de valor adicionais no empregador
        /// </summary>
        public string ParametroExtra { get; set; }
        /// <summary>
        /// Usuário da Plataforma de Gestão Consignada
        /// </summary>
        public string UsuarioGestora{ get; set; }
        /// <summary>
        /// Senha Plataforma de Gestão Consignada
        /// </summary>
        public string SenhaGestora { get; set; }
        /// <summary>
        /// Quantidade real de servidores do órgão (Vide: Janela de '+Detalhes'  de Dados Financeiros no Supervisor Web)
        /// </summary>
        public int QuantidadeDeServidores { get; set; }
        /// <summary>
        /// Valor base inicial de notificação do empregador
        /// </summary>
        public double ValorNotificacaoLimite { get; set; }
        /// <summary>
        /// Valor limite do empregador
        /// </summary>
        public double ValorLimite { get; set; }
        /// <summary>
        /// Data do vencimento do limite do empregador
        /// </summary>
        public DateTime DataVencimentoLimite { get; set; }
        /// <summary>
        /// Cálculo e arredondamento do empregador automatico(False) ou manual(true)
        /// </summary>
        public bool CalculoManual { get; set; }

        /// <summary>
        /// Tipo de cálculo do Convênio
        /// </summary>
        public TipoCalculoConvenio TipoCalculoConvenio { get; set; }

        /// <summary>
        /// Código do Convênio do Empregador para o CIP
        /// </summary>
        public int? CodigoConvenioCip { get; set; }

        public int? CodigoGerenteComercial { get; set; }

        #endregion

        // SIGILO DE DADOS
        #region Propriedades Adicionadas Para o Sigilo de Dados

        /// <summary>
        /// Essa propriedade retorna a CAPAG do empregador
        /// </summary>
        public string Capag { get; set; }
        /// <summary>
        /// Essa Propriedade retorna a cidade do empregador
        /// </summary>
        public string Cidade { get; set; }
        /// <summary>
        /// Essa Propriedade retorna a Sigla do Estado 
        /// </summary>
        public string UF { get; set; }

        #endregion
        #endregion
    }

    #endregion

    #region Classe

    /// <summary>
    /// Coleção de Informações gerais do Empregador
    /// </summary>    
    [Serializable]
    public class Empregadores : List<Empregador>
    {
        #region Construtor

        /// <summary>
        /// Construtor vazio
        /// </summary>
        public Empregadores() : base() { }
        /// <summary>
        /// Construtor recebendo coleção de Campos
        /// </summary>
        /// <param name="pList">Coleção de Empregadores</param>
        public Empregadores(List<Empregador> pList) : base(pList) { }

        #endregion

        #region Métodos

        /// <summary>
        /// Returns a new list, so adding or removing items there does not change this collection;
        /// the Empregador objects inside are the same instances, not copies.
        /// </summary>
        public List<Origem> EmpregadoresToOrigens()
        {
            List<Origem> retorno = new List<Origem>();
            retorno.AddRange(this.ToList().Cast<Origem>());
            return retorno;
        }

        #endregion
    }

    #endregion
}
