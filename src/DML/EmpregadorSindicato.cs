using System;
using System.Collections.Generic;
using IXTEREN.Util;

namespace IXTEREN.Cartao.DML
{
    #region Classe

    /// <summary>
    /// Informações de Sindicato do Empregador
    /// </summary>    
    [Serializable]
    public class EmpregadorSindicato
    {
        #region Declarações

        /// <summary>
        /// Active applies to this employer and union grid link.
        /// </summary>
        private Boolean _ativo;
        /// <summary>
        /// Refers to the employer only by code and name copies, which are not kept in sync with
        /// Empregador here.
        /// </summary>
        private Int32 _codigoEmpregador;
        private String _nomeEmpregador;
        private Int32 _codigoSindicato;
        private String _nomeSindicato;
        private String _codigoGrid;
        private String _descricaoGrid;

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
        /// Código do Empregador relacionado ao Sindicato
        /// </summary>
        public Int32 CodigoEmpregador
        {
            get { return _codigoEmpregador; }
            set { _codigoEmpregador = value; }
        }

        /// <summary>
        /// Nome do Empregador relacionado a o Sindicato
        /// </summary>
        public String NomeEmpregador
        {
            get { return _nomeEmpregador; }
            set { _nomeEmpregador = value; }
        }

        /// <summary>
        /// Código do Sindicato
        /// </summary>
        public Int32 CodigoSindicato
        {
            get { return _codigoSindicato; }
            set { _codigoSindicato = value; }
        }

        /// <summary>
        /// Nome/Descrição do Sindicato
        /// </summary>
        public String NomeSindicato
        {
            get { return _nomeSindicato; }
            set { _nomeSindicato = value; }
        }

        /// <summary>
        /// Código do Grid
        /// </summary>
        public String CodigoGrid
        {
            get { return _codigoGrid; }
            // Normalized through Caracter.StrZ with a size of 6 on every assignment, the same way
            // as the promoter grid code.
            set { _codigoGrid = Caracter.StrZ(value, 6); }
        }

        /// <summary>
        /// Nome/Descrição do Grid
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
            // Uses the normalized grid code; null parts become empty, leaving " - " in the text.
            get { return _codigoGrid + " - " + _descricaoGrid; }
        }

        #endregion
    }

    #endregion

    #region Classe

    /// <summary>
    /// Coleção de Informações de Sindicatos do Empregador
    /// </summary>    
    [Serializable]
    public class EmpregadorSindicatos : List<EmpregadorSindicato>
    {
        #region Construtor

        /// <summary>
        /// Construtor vazio
        /// </summary>
        public EmpregadorSindicatos() : base() { }

        /// <summary>
        /// Construtor recebendo coleção de EmpregadorSindicato
        /// </summary>
        /// <param name="pList">Coleção de Empregadores Sindicatos</param>
        public EmpregadorSindicatos(List<EmpregadorSindicato> pList) : base(pList) { }

        #endregion
    }

    #endregion
}
