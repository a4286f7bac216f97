using System;

namespace IXTEREN.Cartao.DML
{
    /// <summary>
    /// Dados do Intermediador do Empregador
    /// </summary>
    [Serializable]
    public class DadosIntermediador
    {
        #region Propriedades
        /// <summary>
        /// Andamento Chave Única de relacionamento interno
        /// </summary>
        public int CodEmpregador { get; set; }
        /// <summary>
        /// Razões Sociais de Intermediadores
        /// </summary>
        public string RazaoSocial { get; set; }
        /// <summary>
        /// Número de CNPJ de Intermediadores
        /// </summary>
        public string CNPJ { get; set; }
        /// <summary>
        /// Identificação de Origem de Intermediadores
        /// </summary>
        public string Originacao { get; set; }
        /// <summary>
        /// Identificação de PMT do Intermediador
        /// </summary>
        public string PMT { get; set; }
        #endregion
    }
}
