using System;
using System.Collections.Generic;
using IXTEREN.Util;
using static IXTEREN.Cartao.DML.TiposCartao;

namespace IXTEREN.Cartao.DML
{
    #region Classe

    /// <summary>
    /// Informações da Promotora
    /// </summary>    
    [Serializable]
    public class EmpregadorPromotora
    {
        #region Declarações

        /// <summary>
        /// Active applies to this employer and promoter grid link, not to the promoter itself.
        /// </summary>
        private Boolean _ativo;
        private Int32 _codigoEmpregador;
        private String _nomeEmpregador;
        private Int32 _codigoPromotora;
        private String _nomePromotora;
        private String _codigoGrid;
        private String _descricaoGrid;
        private Boolean _possuiConsultaMargem;
        private Boolean _possuiReservaMargem;

        #endregion

        #region Propriedades

        /// <summary>
        /// Flag para indicar se o grid está ativo para ser usado, ou não
        /// </summary>
        public Boolean Ativo
        {
            get { return _ativo; }
            set { _ativo = value; }
        }

        /// <summary>
        /// Código do Empregador relacionado a promotora
        /// </summary>
        public Int32 CodigoEmpregador
        {
            get { return _codigoEmpregador; }
            set { _codigoEmpregador = value; }
        }

        /// <summary>
        /// Nome do Empregador relacionado a promotora
        /// </summary>
        public String NomeEmpregador
        {
            get { return _nomeEmpregador; }
            set { _nomeEmpregador = value; }
        }

        /// <summary>
        /// Código do Código do Operador relacionado a promotora em questão
        /// </summary>
        public Int32 CodigoPromotora
        {
            get { return _codigoPromotora; }
            set { _codigoPromotora = value; }
        }

        /// <summary>
        /// Nome do Operador relacionado a promotora em questão
        /// </summary>
        public String NomePromotora
        {
            get { return _nomePromotora; }
            set { _nomePromotora = value; }
        }

        /// <summary>
        /// Código do Grid Promotora
        /// </summary>
        public String CodigoGrid
        {
            get { return _codigoGrid; }
            // Every assignment passes through Caracter.StrZ with a size of 6, so the stored code
            // may differ from the value assigned. Comparisons should use the value read back, not
            // the raw input.
            set { _codigoGrid = Caracter.StrZ(value, 6); }
        }

        /// <summary>
        /// Nome/Descrição do Grid Promotora
        /// </summary>
        public String DescricaoGrid
        {
            get { return _descricaoGrid; }
            set { _descricaoGrid = value; }
        }

        /// <summary>
        /// Concentena Código e Descrição do Grid
        /// </summary>
        public String CodigoEDescricao
        {
            // Built from the stored grid code, so it shows the StrZ-formatted code; a null
            // description still leaves the trailing " - ".
            get { return _codigoGrid + " - " + _descricaoGrid; }
        }

        /// <summary>
        /// Flag que indica se este Empregador possui convênio com a clearing de margem ou suas acessorias terceirizadas
        /// </summary>
        /// <remarks>Se 'True' será notificada toda inclusão, modificação, exclusão e reserva de margem deste Empregador, para o grid em questão, para a clearing via WS da mesma</remarks>
        public Boolean PossuiConsultaMargem
        {
            // Set per employer and promoter pair, independent of the flag of the same name on
            // Empregador.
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

        /// <summary>
        /// Layout de Consignação da Promotora
        /// </summary>
        public LayoutConsignacao LayoutConsignacao { get; set; }
        #endregion
    }

    #endregion

    #region Classe

    /// <summary>
    /// Coleção de Informações de Promotoras do Empregador
    /// </summary>    
    [Serializable]
    public class EmpregadorPromotoras : List<EmpregadorPromotora>
    {
        #region Construtor

        /// <summary>
        /// Construtor vazio
        /// </summary>
        public EmpregadorPromotoras() : base() { }
        /// <summary>
        /// Construtor recebendo coleção de EmpregadorPromotora
        /// </summary>
        /// <param name="pList">Coleção de Empregadores Promotoras</param>
        public EmpregadorPromotoras(List<EmpregadorPromotora> pList) : base(pList) { }

        #endregion
    }

    #endregion
}
