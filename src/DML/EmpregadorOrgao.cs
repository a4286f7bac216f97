using System;
using System.Collections.Generic;
using IXTEREN.Padrao.Compartilhados;
using IXTEREN.Util;

namespace IXTEREN.Cartao.DML
{
    #region Classe

    /// <summary>
    /// Informações de Orgão Pagador
    /// </summary>    
    [Serializable]
    public class EmpregadorOrgao
    {
        #region Declarações

        /// <summary>
        /// The code is kept as text, so leading zeros are preserved.
        /// </summary>
        private String _codigo;
        private Int32 _codigoEmpregador;
        private String _nomeOrgao;
        private Boolean _ativo;
        private DateTime _dataCadastro;

        #endregion

        #region Propriedades

        /// <summary>
        /// Código do Orgão
        /// </summary>
        public String Codigo
        {
            get { return _codigo; }
            set { _codigo = value; }
        }
        /// <summary>
        /// Links the agency to its employer; no check is made here that the employer exists.
        /// </summary>
        public Int32 CodigoEmpregador
        {
            get { return _codigoEmpregador; }
            set { _codigoEmpregador = value; }
        }
        /// <summary>
        /// Nome do Orgão Conveniado
        /// </summary>
        public String NomeOrgao
        {
            get { return _nomeOrgao; }
            set { _nomeOrgao = value; }
        }

        /// <summary>
        /// Concentena Código e Nome do Orgão
        /// </summary>
        public String CodigoEDescricao
        {
            // When either part is null, C# concatenation treats it as empty, so the result still
            // contains " - ". For example, code "12" with no name gives "12 - ".
            get { return _codigo + " - " + _nomeOrgao; }
        }

        /// <summary>
        /// Flag para indicar se o orgão está ativo para ser usado, ou não, no cadastrado da proposta
        /// </summary>
        public Boolean Ativo
        {
            get { return _ativo; }
            set { _ativo = value; }
        }

        /// <summary>
        /// Defaults to DateTime.MinValue when it is not loaded.
        /// </summary>
        public DateTime DataCadastro
        {
            get { return _dataCadastro; }
            set { _dataCadastro = value; }
        }
        /// <summary>
        /// Código no sistema externo, caso o orgão seja sincronizado com um sistema externo.
        /// </summary>
        /// <remarks>
        /// No Backoffice não utilizamos, pois não temos orglacao.
        /// 
        /// Na ibase e nos aplicativos será utilizada.
        /// </remarks>
        public string CodigoExterno { get; set; }

        /// <summary>
        /// Utilizado para guardar o código caso o empregador utilize Código da Averbação
        /// </summary>
        public string CodigoAverbacao { get; set; }

        /// <summary>
        /// CNPJ
        /// </summary>
        public string  CNPJ { get; set; }

        #endregion
    }

    #endregion
    
    #region Classe

    /// <summary>
    /// Coleção de Informações de Orgão Pagador
    /// </summary>    
    [Serializable]
    public class EmpregadorOrgaos : List<EmpregadorOrgao>
    {
        #region Construtor

        /// <summary>
        /// Construtor vazio
        /// </summary>
        public EmpregadorOrgaos() : base() { }
        /// <summary>
        /// Construtor recebendo coleção de EmpregadorOrgao
        /// </summary>
        /// <param name="pList">Coleção de Empregador Orgao</param>
        public EmpregadorOrgaos(List<EmpregadorOrgao> pList) : base(pList) { }

        #endregion
    }

    #endregion
}
